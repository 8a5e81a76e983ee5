namespace Elnono.PellaNia.Framework.Core.Annotations
{
    /// <summary>
    /// Specify what is considered to be used implicitly when marked
    /// with MeansImplicitUseAttribute or UsedImplicitlyAttribute.
    /// </summary>
    [System.Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Implicit access, assignment and instantiation with fixed constructor signature.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>
        /// Indicates implicit access to the target (method, property, etc.)
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to the target (property, field, etc.)
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Specify what is considered to be used implicitly when marked
    /// with MeansImplicitUseAttribute or UsedImplicitlyAttribute.
    /// </summary>
    [System.Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Only entity marked with attribute considered used.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Only entity marked with attribute considered used.
        /// </summary>
        Itself = 1,
        /// <summary>
        /// Members of entity marked with attribute are considered used.
        /// </summary>
        Members = 2,
        // ReSharper disable once UnusedMember.Global
        /// <summary>
        /// Entity marked with attribute and all its members considered used.
        /// </summary>
        WithMembers = Itself | Members
    }
}

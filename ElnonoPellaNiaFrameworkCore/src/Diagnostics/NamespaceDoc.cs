namespace Elnono.PellaNia.Framework.Core.Diagnostics
{
    /// <remarks>
    /// This class was only created to hide the namespace declaration from the class diagram.
    /// </remarks>
    internal class NamespaceDoc
    {
        // Dummy constructor for suppressing code review default warning.
        public NamespaceDoc()
        {
        }
    }
}

namespace Elnono.PellaNia.Framework.Core.ViewModels.Base
{
    /// <remarks>
    /// This class was only created to hide the namespace declaration from the class diagram.
    /// </remarks>
    internal class NamespaceDoc
    {
    }
}

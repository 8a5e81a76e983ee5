/*
 * Plain mutable holder of a product's id, name and formatted price text.
 */
namespace Elnono.PellaNia.Framework.Core.Services
{
    public class ProductInformation
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string FormattedPrice { get; set; }
    }
}

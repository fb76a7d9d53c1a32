/*
 * Empty category type; it declares no members or behaviour.
 */
namespace EShopSystem.Domain
{
    public class Category
    {
    }
}

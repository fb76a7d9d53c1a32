/*
 * Internal Shipment class, visible only inside its assembly, with no state.
 */
namespace EShopSystem.Domain
{
	class Shipment
	{
		public Shipment()
		{
		}
	}
}

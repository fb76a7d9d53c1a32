using System;
using System.Linq;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// ShipmentItem Class to keep track of the shipment
    /// </summary>
    public class ShipmentItem
    {
        /// <summary>
        /// Filled in by the database mapping; stays 0 on a new object until it is saved.
        /// </summary>
        private long itemShipmentId;
        private String inventorySerialCode;

        /// <summary>
        /// Constructor for ShipmentItem
        /// </summary>
        public ShipmentItem()
        {
        }

        /// <summary>
        /// A unique integer for the shipment
        /// </summary>
        public virtual long ShipmentItemId
        {
            get { return itemShipmentId; }
            set { itemShipmentId = value; }
        }

        /// <summary>
        /// A string to keep track of the inventory,
        /// Example Value: Serial code from a bar code unique to the shipment
        /// </summary>
        public virtual String InventorySerialCode
        {
            // No check is made that the code is unique; nothing here enforces that.
            get { return inventorySerialCode; }
            set { inventorySerialCode = value; }
        }
    }
}

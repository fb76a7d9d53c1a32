namespace ECommerceSystem.Domain
{
// quantity sold is obvious from how many items are part of a paid order...
    public class Item
    {
        private long _itemId;

        private bool _is_ordered;
        /// <summary>
        /// Along with IsOrdered, decides whether NewItemMatchingProductDescription may pick this
        /// item.
        /// </summary>
        private bool _is_shop_carted; // indicates if the item is already in a shopping cart...

        private PaymentApprovedOrder _paid_order;

        private ProductDescription _productDescription;

        private string _inventory_serial_number;

        public Item()
        {
            IsOrdered = false;
            IsShopCarted = false;
            // New items start free, neither carted nor ordered nor bound to a paid order.
            PaidOrder = null;
        }

        #region Properties

        /// returns the item id
        public virtual long ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// Returns true if this item is not available to be added to other orders or shopping cart...
        public virtual bool IsOrdered
        {
            get { return _is_ordered; }
            set { _is_ordered = value; }
        }

        /// returns shopping cart status
        public virtual bool IsShopCarted
        {
            get { return _is_shop_carted; }
            set { _is_shop_carted = value; }
        }

        // The paid order for which this item is paid for
        public virtual PaymentApprovedOrder PaidOrder
        {
            get { return _paid_order; }
            set { _paid_order = value; }
        }

        /// <summary>
        ///   Return the corresponding product description for this item.
        /// </summary>
        public virtual ProductDescription ItemDescription
        {
            get { return _productDescription; }
            set { _productDescription = value; }
        }

        /// Returns the inventory serial nmber...
        public virtual string InventorySerialCode
        {
            get { return _inventory_serial_number; }
            set { _inventory_serial_number = value; }
        }

        #endregion Properties
    }
}

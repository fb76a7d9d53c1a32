/*
 * Parcel-service shipping: for orders without fast shipping, ECommerceSellerSystem builds one with
 * the order's gift-wrap flag and then calls CalculateShippingCharges with the order amount.
 */
using System.Collections.Generic;

namespace ECommerceSystem.Domain
{
    public class ParcelService : Shipping
    {
        private int _STANDARD_RATE; // used internally by the system...
        // 0.02 * total_amount + _STANDARD_RATE

        private string _parcelRegistrationNumber;
        private bool _is_gift_wrapped;

        public ParcelService()
        {
            // The set must exist before the OrderShipment constructor adds itself to
            // ShipmentsInThisShipping, or that call would throw on null.
            ShipmentsInThisShipping = new HashSet<OrderShipment>();
        }

        public ParcelService(bool is_gift_wrapped)
        {
            IsGiftWrapped = is_gift_wrapped;
            ShipmentsInThisShipping = new HashSet<OrderShipment>();
        }

        #region Properties

        public virtual int STANDARDRATE
        {
            get { return _STANDARD_RATE; }
            set { _STANDARD_RATE = value; }
        }

        /// <summary>
        ///  Return the registration number at the parcel service
        ///</summary> 
        public virtual string ParcelRegistrationNumber
        {
            get { return _parcelRegistrationNumber; }
            set { _parcelRegistrationNumber = value; }
        }

        public virtual bool IsGiftWrapped
        {
            get { return _is_gift_wrapped; }
            set { _is_gift_wrapped = value; }
        }

        #endregion Properties

        public override void CalculateShippingCharges(double total_amount)
        {
            // Example: total_amount 500 with STANDARDRATE 10 gives 0.02*500 + 10 = 20; the
            // gift-wrap flag does not affect the charge.
            ShippingCharges = 0.02*total_amount + STANDARDRATE;
        }
    }
}

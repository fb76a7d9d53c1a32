/*
 * Records a paid amount; the PaymentApprovedOrder constructor sets PaidOrder so the payment and
 * its approved order point at each other.
 */
namespace ECommerceSystem.Domain
{
    public class Payment
    {
        private long _paymentId;
        private double _paymentAmount;
        private PaymentApprovedOrder _paid_order;

        public Payment()
        {
        }

        #region Properties

        /// Returns the id of the payment
        public virtual long PaymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        /// Returns the payment amount..
        public virtual double PaymentAmount
        {
            get { return _paymentAmount; }
            set { _paymentAmount = value; }
        }

        /// <summary>
        /// Stays null until a PaymentApprovedOrder is constructed with this payment.
        /// </summary>
        public virtual PaymentApprovedOrder PaidOrder
        {
            get { return _paid_order; }
            set { _paid_order = value; }
        }

        #endregion Properties
    }
}

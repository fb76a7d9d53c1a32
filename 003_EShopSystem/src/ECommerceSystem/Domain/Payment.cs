/*
 * Records a payment as an id, an amount held as a double, and the PaymentApprovedOrder it pays.
 * The virtual properties only store and return their fields.
 */
namespace ECommerceSystem.Domain
{
	public class Payment
	{
		private long paymentId;
		private double paymentAmount;
		private PaymentApprovedOrder paidOrder;

		public Payment()
		{
		}

		public virtual long PaymentId
		{
			get { return paymentId; }
			set { paymentId = value; }
		}

		public virtual double PaymentAmount
		{
			get { return paymentAmount; }
			set { paymentAmount = value; }
		}

		public virtual PaymentApprovedOrder PaidOrder
		{
			get { return paidOrder; }
			set { paidOrder = value; }
		}
	}
}

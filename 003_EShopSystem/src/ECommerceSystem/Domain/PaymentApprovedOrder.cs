/*
 * Pairs one Order with the Payment that approved it, under an id of its own.
 */
namespace ECommerceSystem.Domain
{
	public class PaymentApprovedOrder
	{
		private long paymentApprovedOrderId;
		private Order currentOrder;
		private Payment orderPayment;

		public PaymentApprovedOrder()
		{
		}

		/// <summary>
		/// Sets only this side of the link and leaves pay.PaidOrder unchanged, so callers who need
		/// both directions must set it themselves.
		/// </summary>
		public PaymentApprovedOrder(Order order, Payment pay)
		{
			OrderPayment = pay;
			CurrentOrder = order;
		}

		public virtual long PaymentApprovedOrderId
		{
			get { return paymentApprovedOrderId; }
			set { paymentApprovedOrderId = value; }
		}

		public virtual Order CurrentOrder
		{
			get { return currentOrder; }
			set { currentOrder = value; }
		}

		public virtual Payment OrderPayment
		{
			get { return orderPayment; }
			set { orderPayment = value; }
		}
	}
}

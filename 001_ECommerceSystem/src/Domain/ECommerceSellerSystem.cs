using System;
using System.Collections.Generic;
using System.Linq;
using ECommerceSystem.Repository;
using NHibernate;

namespace ECommerceSystem.Domain
{
    /// <summary>
    /// Coordinates the shop workflow: cart to order, cost and shipping, payment, and per item
    /// shipment.
    /// </summary>
    public class ECommerceSellerSystem
    {
        public ECommerceSellerSystem()
        {
        }

        /// <summary>
        ///   Given a product description and shopping cart add the product description in the cart with the specified quantity
        /// </summary>
        /// <param name="product_description"></param>
        /// <param name="cart"></param>
        /// <param name="quantity"></param>
        /// creates a shopping cart selection consisting of the given product and quantity.
        public ShoppingCartSelection AddSelectionToCustomerCart(ProductDescription product_description, ShoppingCart cart,
            int quantity)
        {
            // Only builds the selection; nothing here adds it to the cart or persists it.
            return new ShoppingCartSelection(product_description, cart, quantity);
        }

        /// <summary>
        ///   Converts the given shopping cart into an order.
        /// </summary>
        public Order MakeOrder(ShoppingCart cart, bool is_fast, bool is_gift_wrap)
        {
            // Each new Order draws a fresh order number from the static counter in
            // OrderNumberHelper.
            var order = new Order();
            order.OrderedByCustomer = cart.CartOfCustomer;
            order.IsGiftWrapped = is_gift_wrap;
            order.IsFastShipping = is_fast;


            IRepository<Item> item_repo = new DBRepository<Item>();
            try
            {
                foreach (var selection in cart.CartSelections)
                {
                    // One stock item is reserved per unit of quantity, so a quantity of 3 runs
                    // three separate lookups.
                    for (int i = 0; i < selection.Quantity; i++)
                    {
                        Item item = NewItemMatchingProductDescription(selection.CurrentProduct);
                        if (item != null)
                        {
                            // Marks the item as carted and saves it at once, so the next lookup in
                            // this loop skips it and won't return the same item twice.
                            item.IsShopCarted = true;
                            item_repo.updateItem(item);
                            // A unit with no free item is recorded by its description, once per
                            // missing unit.
                            order.OrderItems.Add(item);
                        }
                        else
                            order.NotAvailableItemDescriptions.Add(selection.CurrentProduct);
                    }
                }
            }
            catch (Exception)
            {
                // The order is not handed back, so the items it already reserved are freed here.
                DestructShoppingCartBindingForItemsInOrder(order);
                throw;
            }
            return order;
        }

        /// <summary>
        /// Clears the carted flag on every order item so the reservation made by MakeOrder is
        /// released.
        /// </summary>
        public void DestructShoppingCartBindingForItemsInOrder(Order order)
        {
            //****IMPORTANT step after making an order*** 

            IRepository<Item> itemRepository = new DBRepository<Item>();
            foreach (Item i in order.OrderItems)
            {
                i.IsShopCarted = false;
                itemRepository.updateItem(i);
            }
        }


        /// Initializes the final amount for this order
        /// by including the item amount, the shipping charges
        /// and returns the final order
        public Order ProcessAmountForOrder(Order order)
        {
            // Cost covers reserved items and unavailable descriptions alike. Example: two items at
            // 10 plus one missing at 5 gives 25.
            double order_money = 0;
            foreach (Item item in order.OrderItems)
            {
                order_money += item.ItemDescription.Price;
            }

            foreach (ProductDescription pd in order.NotAvailableItemDescriptions)
            {
                order_money += pd.Price;
            }

            order.OrderCost = order_money;

            // Charges are recomputed from the summed cost each time this runs; ShippingCharges is
            // left unchanged only if no shipping comes back.
            Shipping shipping = ProvideShippingInformation(order_money, order.IsFastShipping, order.IsGiftWrapped);

            if (shipping != null)
            {
                order.ShippingCharges = shipping.ShippingCharges;
            }
            return order;
        }


        /// <summary>
        /// Records payment: flags items as ordered, stores the paid order, releases the cart flags,
        /// and stores primary shipping, all in one transaction.
        /// </summary>
        public PaymentApprovedOrder MakeOrderPayment(Order order, Payment pay)
        {
            PaymentApprovedOrder paid_order = null;

            // making a paid order, updating shipping and item information

            NHibernateHelper _sessionManager = NHibernateHelper.Create();
            using (ITransaction transaction = _sessionManager.Session.BeginTransaction())
            {
                IRepository<PaymentApprovedOrder> paid_order_repo = new DBRepository<PaymentApprovedOrder>();
                IRepository<Shipping> shipping_repo = new DBRepository<Shipping>();

                // Must run before the repositories save items, so the stored items carry IsOrdered
                // set to true.
                MarkItemAsOrdered(order);
                paid_order = new PaymentApprovedOrder(order, pay);
                paid_order_repo.addItem(paid_order);

                DestructShoppingCartBindingForItemsInOrder(order);

                Shipping shipping = ProvideShippingInformation(order.OrderCost, order.IsFastShipping, order.IsGiftWrapped); //getting initial shipping info from the order

                // Overrides the freshly calculated charge with the value already stored on the
                // order.
                shipping.ShippingCharges = order.ShippingCharges; // updating it with the order shipping charges
                // Read after addItem, so it relies on the repository having assigned the paid
                // order id by then.
                shipping.PrimaryPaidOrderId = paid_order.PaymentApprovedOrderId; // the main shipping id indicating this shipping is for the primary paid order id

                shipping_repo.addItem(shipping);

                transaction.Commit();
            }
            return paid_order;
        }


        /// Based upon the order cost, shipping information is initialized
        /// both fast shipping and parcel service shipping upgradability allowed.
        public Shipping ProvideShippingInformation(double order_amount, bool is_fast_shipping, bool is_gift_wrapped)
        {
            // Parcel service unless fast shipping is requested; fast shipping ignores the gift
            // wrap flag.
            Shipping shipping = null;
            if (!is_fast_shipping)
            {
                shipping = new ParcelService(is_gift_wrapped);
            }
            else
            {
                // Fast shipping must start delivery by today.
                shipping = new FastShipping(DateTime.Today);
            }

            shipping.CalculateShippingCharges(order_amount);
            return shipping;
        }

        public Item NewItemMatchingProductDescription(ProductDescription product_description)
        {
            Item item = null;
            NHibernateHelper _sessionManager = NHibernateHelper.Create();
            // Finds items of this description that are neither ordered nor in a cart. The
            // first match is taken.
            string hql = "from Item item1 where item1.ItemDescription = :description" +
                         " and item1.IsOrdered = :ordered_truth_value and item1.IsShopCarted = :karted_truth_value";
            var list = _sessionManager.Session.CreateQuery(hql)
                .SetParameter<ProductDescription>("description", product_description)
                .SetParameter<bool>("ordered_truth_value", false)
                .SetParameter<bool>("karted_truth_value", false)
                .List<Item>();

            // A null or empty result leaves the item null, which the caller records as not
            // available.
            if (!(list == null || list.Count <= 0))
                item = list[0];
            return item;
        }

        /// <summary>
        /// Sets IsOrdered only in memory; persisting it is left to the caller.
        /// </summary>
        public void MarkItemAsOrdered(Order order)
        {
            try
            {
                foreach (Item i in order.OrderItems)
                {
                    i.IsOrdered = true;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        ///   Creates the shipping information object usinng the shipping updates which were sent through campaigns.
        /// </summary>
        /// <param name="is_fast">is the fast shipping true</param>
        /// <param name="prime_id">prime shipping order id - useful i.e. if shipping of an order will be done with multiple carriers then
        /// each carrier will shipping aspects will be linked to this primary p order using this attribute.
        /// the data.
        /// </param>
        /// <returns></returns>
        public Shipping AddShippingInformation(bool is_primary, bool is_fast, long prime_id,
            string shipping_name, DateTime shipping_start_date, string tracking_number, bool is_gift_wrapped)
        {
            // Primary: updates the shipping already stored for prime_id. Otherwise: creates a
            // secondary shipping with no primary id.
            Shipping shipping = null;

            NHibernateHelper _sessionManager = NHibernateHelper.Create();
            ISession session = _sessionManager.Session;

            if (is_primary)
            {
                // create a base entry...
                string hql = "from Shipping shipping1 where shipping1.PrimaryPaidOrderId = :prime_id";
                // UniqueResult throws if more than one shipping has the same primary paid order
                // id.
                shipping = session.CreateQuery(hql)
                    .SetParameter<long>("prime_id", prime_id)
                    .UniqueResult<Shipping>();

                if (shipping != null)
                {
                    shipping.ShippingName = shipping_name;
                    shipping.ShippingStartDate = shipping_start_date;
                    if (shipping is FastShipping)
                        ((FastShipping) shipping).TrackingNumber = tracking_number;
                }
            }
            else
            {
                if (is_fast)
                {
                    var fastShipping = new FastShipping();
                    fastShipping.ShippingName = shipping_name;
                    fastShipping.ShippingStartDate = shipping_start_date;
                    fastShipping.PrimaryPaidOrderId = null;
                    fastShipping.TrackingNumber = tracking_number;
                    shipping = fastShipping;
                }
                else
                {
                    var parcelService = new ParcelService();
                    parcelService.ShippingName = shipping_name;
                    parcelService.ShippingStartDate = shipping_start_date;
                    parcelService.PrimaryPaidOrderId = null;
                    // Gift wrap applies only to parcel service; fast shipping takes a tracking
                    // number instead.
                    parcelService.IsGiftWrapped = is_gift_wrapped;
                    shipping = parcelService;
                }
            }

            // Nothing is saved when a primary lookup finds no match, and the method then returns
            // null.
            if (shipping != null) //both added and updated shipping information entities use this for persistence
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    session.SaveOrUpdate(shipping);
                    transaction.Commit();
                }
            }
            return shipping;
        }


        /// Creates an order shipment binding the paid order and the shipping facilitator
        public OrderShipment CreateOrderShipment(PaymentApprovedOrder paid_order, Shipping shipping)
        {
            // The constructor links the shipment into both the paid order and the shipping sets.
            return new OrderShipment(paid_order, shipping);
        }

        /// <summary>
        /// Moves an item, found by serial code, out of its paid order and into this shipment as a
        /// ShipmentItem.
        /// </summary>
        public void AddShipmentItem(OrderShipment order_shipment, string inventory_serial_code)
        {
            NHibernateHelper _sessionManager = NHibernateHelper.Create();
            using (ISession session = _sessionManager.Session)
            {
                string hql = "from Item item1 where item1.InventorySerialCode = :code";
                var item_of_order = session.CreateQuery(hql) // find that you are shipping this item as part of an order
                    .SetParameter<string>("code", inventory_serial_code)
                    .UniqueResult<Item>();

                // An unknown serial code does nothing. UniqueResult throws if the code matches
                // more than one item.
                if (item_of_order != null)
                {
                    //remove the item in the paid order it is a part of if it exists...
                    //and create a shipment item entity in the entry of the order shipment
                    //each order shipment can consist of multiple shipment items i.e the order shipment represents
                    // a single shipment which happens to be the consequence of a single order

                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        //removing the paid order item entity...
                        item_of_order.PaidOrder?.PaidOrderItems.Remove(item_of_order);
                        // The item row is deleted; only its serial code survives, in the
                        // ShipmentItem.
                        session.Delete(item_of_order);

                        // saving this order shipment with the shipment items...
                        order_shipment.ShipmentItems.Add(new ShipmentItem() {InventorySerialCode = item_of_order.InventorySerialCode});
                        session.SaveOrUpdate(order_shipment);

                        transaction.Commit();
                    }
                }
            }
        }
    }
}

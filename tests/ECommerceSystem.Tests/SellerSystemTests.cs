/*
 * Drives ECommerceSellerSystem through the cart, order, payment and shipping steps, then checks
 * the results by reloading rows through DBRepository and HQL queries. Store, Product and Cart
 * build the stored fixtures. PaidOrder chains MakeOrder, ProcessAmountForOrder and
 * MakeOrderPayment in that order. Since the database keeps rows across tests, counts are compared
 * before and after rather than as absolute values.
 */
using System;
using System.Linq;
using ECommerceSystem.Domain;
using ECommerceSystem.Repository;
using Xunit;

namespace ECommerceSystem.Tests
{
    /// Each test stores its own products, customers and serial codes, named after the test.
    public class SellerSystemTests
    {
        /// <summary>
        /// xUnit creates a new test-class instance for each test, so every test gets its own
        /// seller.
        /// </summary>
        readonly ECommerceSellerSystem seller = new ECommerceSellerSystem();

        /// <summary>
        /// Each call opens a new DBRepository and returns the same object, whose generated id the
        /// callers then read.
        /// </summary>
        static T Store<T>(T entity)
        {
            IRepository<T> repo = new DBRepository<T>();
            repo.addItem(entity);
            return entity;
        }

        static T Get<T>(long id)
        {
            IRepository<T> repo = new DBRepository<T>();
            return repo.getItemById(id);
        }

        /// <summary>
        /// Stores the description first so each Item can reference it, then one Item per serial
        /// code without IsOrdered or IsShopCarted set; with no codes the product has no stock.
        /// </summary>
        static ProductDescription Product(string maker, double price, params string[] serial_codes)
        {
            var product = Store(new ProductDescription { ProductName = "test", ManufacturerName = maker, Price = price });
            foreach (var code in serial_codes)
                Store(new Item { InventorySerialCode = code, ItemDescription = product });
            return product;
        }

        /// <summary>
        /// The customer and cart are stored before any selection, so the cart already has the
        /// ShoppingCartId that goes into each selection's CompositeKey.
        /// </summary>
        ShoppingCart Cart(string customer_name, params (ProductDescription product, int quantity)[] selections)
        {
            var customer = Store(new Customer { CustomerName = customer_name });
            var cart = Store(new ShoppingCart(customer));
            foreach (var (product, quantity) in selections)
                Store(seller.AddSelectionToCustomerCart(product, cart, quantity));
            return cart;
        }

        /// A paid order for the given items, shipped fast, as TestClient makes it.
        PaymentApprovedOrder PaidOrder(string name, params string[] serial_codes)
        {
            var product = Product(name, 100, serial_codes);
            // ProcessAmountForOrder runs before the payment is built because the payment reads
            // OrderCost and ShippingCharges; two codes at price 100 give 200 + 20 fast shipping =
            // 220.
            var order = seller.ProcessAmountForOrder(seller.MakeOrder(Cart(name, (product, serial_codes.Length)), true, false));
            return seller.MakeOrderPayment(order, new Payment { PaymentAmount = order.OrderCost + order.ShippingCharges });
        }

        static Item ItemByCode(string code)
        {
            // SingleOrDefault throws if two rows share a code, so serial codes must stay unique
            // across the whole run; it returns null once an item is deleted.
            return Db.Query<Item>("from Item i where i.InventorySerialCode = :code", ("code", code)).SingleOrDefault();
        }

        [Fact]
        public void AddSelectionToCustomerCartKeysAndStoresTheSelection()
        {
            var product = Product("selection-maker", 10);
            var cart = Cart("SelectionCustomer");

            var selection = seller.AddSelectionToCustomerCart(product, cart, 3);
            // The selection key pairs the product id first and the cart id second.
            Assert.Equal(new CompositeKey(product.ProductDescriptionId, cart.ShoppingCartId), selection.ShoppingCartSelectionId);
            Assert.Contains(selection, cart.CartSelections);
            Assert.Contains(selection, product.CartSelectionsWithThisProduct);
            Store(selection);

            // Reloading the cart and the product shows that the selection was stored and is
            // reachable from both sides.
            var stored = Get<ShoppingCart>(cart.ShoppingCartId).CartSelections.Single();
            Assert.Equal(3, stored.Quantity);
            Assert.Equal(product.ProductDescriptionId, stored.CurrentProduct.ProductDescriptionId);
            Assert.Single(Get<ProductDescription>(product.ProductDescriptionId).CartSelectionsWithThisProduct);
        }

        [Fact]
        public void MakeOrderReservesFreeItemsAndListsTheMissingUnits()
        {
            var product = Product("order-maker", 10, "MO-1", "MO-2");
            // Items already ordered or already in a cart are not taken again, which leaves only
            // MO-1 and MO-2 free.
            Store(new Item { InventorySerialCode = "MO-ordered", ItemDescription = product, IsOrdered = true });
            Store(new Item { InventorySerialCode = "MO-carted", ItemDescription = product, IsShopCarted = true });
            var unstocked = Product("order-unstocked", 5);
            // Asks for 3 units where 2 items are free and 1 unit of a product with no items, so
            // two units cannot be filled.
            var cart = Cart("OrderCustomer", (product, 3), (unstocked, 1));

            var order = seller.MakeOrder(cart, true, true);

            // The free items go into the order and are marked IsShopCarted in the stored rows, not
            // only in memory.
            Assert.Equal(new[] { "MO-1", "MO-2" }, order.OrderItems.Select(i => i.InventorySerialCode).OrderBy(c => c));
            Assert.All(order.OrderItems, i => Assert.True(ItemByCode(i.InventorySerialCode).IsShopCarted));
            // The shortfalls appear as descriptions: order-maker for its third unit and
            // order-unstocked for its only unit.
            Assert.Equal(new[] { "order-maker", "order-unstocked" }, order.NotAvailableItemDescriptions.Select(d => d.ManufacturerName).OrderBy(m => m));
            Assert.Same(cart.CartOfCustomer, order.OrderedByCustomer);
            Assert.True(order.IsFastShipping);
            Assert.True(order.IsGiftWrapped);

            // A failed lookup (here for an unsaved product) reaches the caller and frees the
            // items reserved so far.
            var failing = new ShoppingCart(new Customer());
            seller.AddSelectionToCustomerCart(Product("order-reserved", 10, "MO-3"), failing, 1);
            seller.AddSelectionToCustomerCart(new ProductDescription(), failing, 1);
            Assert.Throws<NHibernate.TransientObjectException>(() => seller.MakeOrder(failing, false, false));
            Assert.False(ItemByCode("MO-3").IsShopCarted);
        }

        [Fact]
        public void DestructShoppingCartBindingReleasesTheStoredItems()
        {
            var product = Product("destruct-maker", 10, "DS-1", "DS-2");
            // The items are reserved by MakeOrder alone, with no amounts processed and no payment
            // made.
            var order = seller.MakeOrder(Cart("DestructCustomer", (product, 2)), false, false);
            Assert.True(ItemByCode("DS-1").IsShopCarted);

            // Releasing clears IsShopCarted on the stored rows, as the fresh lookups below show.
            seller.DestructShoppingCartBindingForItemsInOrder(order);

            Assert.False(ItemByCode("DS-1").IsShopCarted);
            Assert.False(ItemByCode("DS-2").IsShopCarted);
        }

        [Fact]
        public void ProcessAmountForOrderAddsPricesAndShippingCharges()
        {
            // Unsaved entities are enough here, because the amounts come only from the prices of
            // the order's items and missing descriptions.
            var pricey = new ProductDescription { Price = 10 };
            var missing = new ProductDescription { Price = 5 };
            var order = new Order(true);
            order.OrderItems.Add(new Item { ItemDescription = pricey });
            order.OrderItems.Add(new Item { ItemDescription = pricey });
            order.NotAvailableItemDescriptions.Add(missing);

            seller.ProcessAmountForOrder(order);
            // Missing descriptions count toward the cost: 10 + 10 + 5 = 25, and fast shipping
            // charges 10% of that, 2.5.
            Assert.Equal(25, order.OrderCost, 6);
            Assert.Equal(2.5, order.ShippingCharges, 6);

            order.IsFastShipping = false;
            seller.ProcessAmountForOrder(order);
            // With fast shipping off, the charge drops to the parcel rate: 25 × 0.02 = 0.5.
            Assert.Equal(0.5, order.ShippingCharges, 6);
        }

        [Fact]
        public void MakeOrderPaymentStoresThePaidOrderAndItsPrimaryShipping()
        {
            var paid = PaidOrder("PaymentCustomer", "PY-1", "PY-2");

            foreach (var code in new[] { "PY-1", "PY-2" })
            {
                var item = ItemByCode(code);
                // After payment each item is marked ordered, is no longer reserved, and points
                // back to its paid order.
                Assert.True(item.IsOrdered);
                Assert.False(item.IsShopCarted);
                Assert.Equal(paid.PaymentApprovedOrderId, item.PaidOrder.PaymentApprovedOrderId);
            }
            var customer = Get<Customer>(paid.PaidByCustomer.CustomerId);
            Assert.Equal(paid.PaymentApprovedOrderId, customer.CustomerPaidOrders.Single().PaymentApprovedOrderId);
            Assert.Equal(220, Get<Payment>(paid.OrderPayment.PaymentId).PaymentAmount, 6);

            // The payment step also stores a primary shipping keyed by the paid order's id, here a
            // FastShipping charged 10% of 200.
            var shipping = Db.Query<Shipping>("from Shipping s where s.PrimaryPaidOrderId = :id", ("id", paid.PaymentApprovedOrderId)).Single();
            Assert.IsType<FastShipping>(shipping);
            Assert.Equal(20, shipping.ShippingCharges, 6);
        }

        [Fact]
        public void AddShippingInformationUpdatesThePrimaryOrAddsASecondary()
        {
            var date = new DateTime(2030, 1, 2);
            // These ids exist only as PrimaryPaidOrderId values with no paid order behind them,
            // yet the primary updates below still find the rows.
            var fast = Store<Shipping>(new FastShipping { PrimaryPaidOrderId = 1000001 });
            var parcel = Store<Shipping>(new ParcelService { PrimaryPaidOrderId = 1000002 });

            // With the first flag true, the primary for that id is updated in place, and it stays
            // a FastShipping even though the second flag is false.
            seller.AddShippingInformation(true, false, 1000001, "Primary Fast", date, "PF-1", false);
            var stored_fast = Get<Shipping>(fast.ShippingId) as FastShipping;
            Assert.Equal("Primary Fast", stored_fast.ShippingName);
            Assert.Equal(date, stored_fast.ShippingStartDate);
            Assert.Equal("PF-1", stored_fast.TrackingNumber);

            // In the same way, the parcel primary keeps its type when the second flag is true.
            seller.AddShippingInformation(true, true, 1000002, "Primary Parcel", date, "PP-1", true);
            Assert.Equal("Primary Parcel", Get<Shipping>(parcel.ShippingId).ShippingName);

            var count = Db.Count<Shipping>();
            // No primary exists for 1000003, so the call returns null and adds no shipping row.
            Assert.Null(seller.AddShippingInformation(true, true, 1000003, "Nobody", date, "NB-1", false));
            Assert.Equal(count, Db.Count<Shipping>());

            // With the first flag false a new secondary is stored; the second flag true makes it a
            // FastShipping with no PrimaryPaidOrderId.
            var secondary_fast = Get<Shipping>(seller.AddShippingInformation(false, true, 1000001, "Second Fast", date, "SF-1", true).ShippingId) as FastShipping;
            Assert.Equal("SF-1", secondary_fast.TrackingNumber);
            Assert.Equal(date, secondary_fast.ShippingStartDate);
            Assert.Null(secondary_fast.PrimaryPaidOrderId);

            // With the second flag false the secondary is a ParcelService, and it keeps the
            // gift-wrap flag.
            var secondary_parcel = Get<Shipping>(seller.AddShippingInformation(false, false, 1000001, "Second Parcel", date, "SP-1", true).ShippingId) as ParcelService;
            Assert.True(secondary_parcel.IsGiftWrapped);
            Assert.Equal("Second Parcel", secondary_parcel.ShippingName);
            Assert.Null(secondary_parcel.PrimaryPaidOrderId);
        }

        [Fact]
        public void OrderShipmentTakesPaidItemsBySerialCode()
        {
            var paid = PaidOrder("ShipmentCustomer", "SH-1", "SH-2");
            // The shipping is stored before CreateOrderShipment because its ShippingId forms half
            // of the shipment key.
            var shipping = Store(seller.ProvideShippingInformation(100, true, false));

            var shipment = seller.CreateOrderShipment(paid, shipping);
            // The paid order id comes first and the shipping id second, matching class1Key and
            // class2Key in the query below.
            Assert.Equal(new CompositeKey(paid.PaymentApprovedOrderId, shipping.ShippingId), shipment.OrderShipmentId);
            Assert.Contains(shipment, paid.ShipmentsOfThisPaidOrder);
            Assert.Contains(shipment, shipping.ShipmentsInThisShipping);

            seller.AddShipmentItem(shipment, "SH-1");
            // Shipping an item deletes its Item row and drops it from the paid order's items,
            // while a ShipmentItem keeps its serial code.
            Assert.Null(ItemByCode("SH-1"));
            Assert.Equal("SH-2", Get<PaymentApprovedOrder>(paid.PaymentApprovedOrderId).PaidOrderItems.Single().InventorySerialCode);
            var stored = Db.Query<OrderShipment>("from OrderShipment os where os.OrderShipmentId.class1Key = :paid and os.OrderShipmentId.class2Key = :shipping",
                ("paid", paid.PaymentApprovedOrderId), ("shipping", shipping.ShippingId)).Single();
            Assert.Equal("SH-1", stored.ShipmentItems.Single().InventorySerialCode);

            var items = Db.Count<Item>();
            var shipment_items = Db.Count<ShipmentItem>();
            // An unknown code changes nothing, neither the stored counts nor the shipment's
            // in-memory list.
            seller.AddShipmentItem(shipment, "SH-unknown");
            Assert.Equal(items, Db.Count<Item>());
            Assert.Equal(shipment_items, Db.Count<ShipmentItem>());
            Assert.Single(shipment.ShipmentItems);

            // An item in no paid order is shipped all the same.
            Store(new Item { InventorySerialCode = "SH-unpaid", ItemDescription = paid.PaidOrderItems.First().ItemDescription });
            // Its Item row is deleted and its code joins the shipment, just as with SH-1.
            seller.AddShipmentItem(shipment, "SH-unpaid");
            Assert.Null(ItemByCode("SH-unpaid"));
            Assert.Contains("SH-unpaid", shipment.ShipmentItems.Select(s => s.InventorySerialCode));
        }
    }
}

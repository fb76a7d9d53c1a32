/*
 * Fills repositories with a sample catalogue, inventory, customers and carts, then runs
 * ECommerceSellerSystem through a full purchase flow from the single Main entry point. Two
 * products with three reviews each are stored, seven inventory items all point at the first
 * product, and two of the three customers get a cart. Each cart gets one selection, becomes an
 * order, is priced and is paid. The first paid order is then split into two shipments that pick
 * inventory items by serial code, so those codes must match ones created earlier.
 */
namespace ECommerceClient {
    using System;
    using ECommerceSystem.Domain;
    using ECommerceSystem.Repository;


    class TestClient {
 static void Main(String[] args) 
        {
// One repository per entity type, each a separate DBRepository instance; entities are only handed
// to them through addItem, and nothing is read back here.
IRepository<Item> itemTracker= new DBRepository<Item>();
IRepository<ProductDescription> productDescriptionTracker= new DBRepository<ProductDescription>();
IRepository<Customer> customerTracker= new DBRepository<Customer>();
IRepository<ShoppingCartSelection> cartSelectionsTracker= new DBRepository<ShoppingCartSelection>();
IRepository<ShoppingCart> shoppingCartTracker= new DBRepository<ShoppingCart>();

// Price has no currency; p2 differs only by manufacturer and a higher price, under the same
// product name.
ProductDescription p1 = new ProductDescription {
                    ManufacturerName="samsung",
                    Price=60000,
                    ProductName="mobile"
                };

p1.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="a1@a.com",
                        UserComment="GOOD PRODUCT.MUST BUY",
                        ProductRating=5.0
                    });

p1.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="b1@b.com",
                        UserComment="Dull PRODUCT.Dont BUY",
                        ProductRating=0.0
                    });
p1.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="c1@c.com",
                        UserComment="OK PRODUCT.Can Buy",
                        ProductRating=3.0
                    });

ProductDescription p2 = new ProductDescription {
                    ManufacturerName="nokia",
                    Price=70000,
                    ProductName="mobile"
                };

p2.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="a2@a.com",
                        UserComment="GOOD PRODUCT.MUST BUY",
                        ProductRating=5.0
                    });

p2.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="b2@b.com",
                        UserComment="Dull PRODUCT.Dont BUY",
                        ProductRating=0.0
                    });
p2.ProductUserReviews.Add(new ProductReview {
                        UserEmailId="c2@c.com",
                        UserComment="OK PRODUCT.Can Buy",
                        ProductRating=3.0
                    });


productDescriptionTracker.addItem(p1);
productDescriptionTracker.addItem(p2);



// All seven items share p1, so the second product has no inventory units; the serial codes are
// what the shipment steps below use to pick items.
Item[] items = {
			new Item {
                             InventorySerialCode="00A0110",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="01A0101",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="02A10101",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="03A01010",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="04A101010",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="05A010101",
                             ItemDescription=p1
                       },
			new Item {
                             InventorySerialCode="06A0100100",
                             ItemDescription=p1
                       }
		}; 


// Adds items in array order, one call each; nothing here checks for duplicate serial codes.
for (var i = 0; i < items.Length; i++)
{
	itemTracker.addItem(items[i]);		
}

Customer Alice = new Customer {
                        CustomerName="AliceWonder"
                     };
Customer Jim=new Customer {
                        CustomerName="JimTreasure"
                     };
// This third customer is stored but never given a cart or order.
Customer Oliver=new Customer {
                        CustomerName="OliverTwist"
                     };

// Email identities are set after construction and before the customers are added to the
// repository.
Alice.EmailIdentity=new Email {
                          EmailAddress="alice@wonderland.com"
                     };
Jim.EmailIdentity=new Email {
                          EmailAddress="jim@treasureisland.com"
                     };

Oliver.EmailIdentity=new Email {
                          EmailAddress="olivertwist@london.com"
                     };

customerTracker.addItem(Alice);
customerTracker.addItem(Jim);
customerTracker.addItem(Oliver);

// Each cart is built around its customer and stored before any selection is added to it.
var cart1 = new ShoppingCart (Alice);
shoppingCartTracker.addItem(cart1);

var cart2 = new ShoppingCart (Jim);
shoppingCartTracker.addItem(cart2);

ECommerceSellerSystem sellerSystem1 = new ECommerceSellerSystem();

// Adds the first product to the first cart with the number 5 and returns a selection, which is
// stored in the selection repository; the second cart gets the second product with 1.
var cart1opt1 = sellerSystem1.AddSelectionToCustomerCart (p1, cart1,5);

cartSelectionsTracker.addItem(cart1opt1);

var cart2opt1 = sellerSystem1.AddSelectionToCustomerCart (p2, cart2,1);

cartSelectionsTracker.addItem(cart2opt1);



 ECommerceSellerSystem sellerSystem = new ECommerceSellerSystem();
        // The calls follow a fixed order: MakeOrder from the cart, then ProcessAmountForOrder,
        // whose returned order replaces the local one, then a Payment summing that order's
        // OrderCost and ShippingCharges, then MakeOrderPayment. This first order uses fast
        // shipping without gift wrap.
        Order order = sellerSystem.MakeOrder (cart1, is_fast:true, is_gift_wrap:false);
        order = sellerSystem.ProcessAmountForOrder (order);

        Payment payment = new Payment {
                    PaymentAmount = order.OrderCost + order.ShippingCharges
                };

        var paidOrder = sellerSystem.MakeOrderPayment (order, payment);

ECommerceSellerSystem sellerSystem2 = new ECommerceSellerSystem();
        // The second order goes by parcel service, gift wrapped.
        Order order2 = sellerSystem2.MakeOrder (cart2, is_fast:false, is_gift_wrap:true);
        // Same sequence as for the first cart, and the payment again sums the processed order's
        // cost and shipping.
        order2 = sellerSystem2.ProcessAmountForOrder (order2);

        Payment payment2 = new Payment {
                    PaymentAmount = order2.OrderCost + order2.ShippingCharges
                };

        var paidOrder2 = sellerSystem2.MakeOrderPayment (order2, payment2);


ECommerceSellerSystem sellerSystem3 = new ECommerceSellerSystem();
        // Both shipping records use the approved order id of the first paid order and today's
        // date, and only this first one is marked primary.
        var shippingInfo = sellerSystem3.AddShippingInformation(
						is_primary:true,
						is_fast:true,						
						prime_id:paidOrder.PaymentApprovedOrderId,
						shipping_name: "Noble House Ships",
						shipping_start_date: DateTime.Today,
						tracking_number: "A101A101",
						is_gift_wrapped: false);

	// This shipment takes the first two serial codes and the next one takes the following three,
	// so the last two items created above go into no shipment.
	var orderShip1 = sellerSystem3.CreateOrderShipment(paidOrder,shippingInfo);
	  sellerSystem3.AddShipmentItem(orderShip1,"00A0110"); 
	  sellerSystem3.AddShipmentItem(orderShip1,"01A0101"); 

	var shippingInfo2 = sellerSystem3.AddShippingInformation(
						is_primary:false,
						is_fast:true,						
						prime_id:paidOrder.PaymentApprovedOrderId,
						shipping_name: "Fast Service",
						shipping_start_date: DateTime.Today,
						tracking_number: "A10101A",
						is_gift_wrapped: false);
	// A second shipment for the same paid order, tied to its own shipping record.
	var orderShip2 = sellerSystem3.CreateOrderShipment(paidOrder,shippingInfo2);
	  sellerSystem3.AddShipmentItem(orderShip2,"02A10101"); 
	  sellerSystem3.AddShipmentItem(orderShip2,"03A01010"); 
	  sellerSystem3.AddShipmentItem(orderShip2,"04A101010");

       }
    
    }
}

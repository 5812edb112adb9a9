/*
 * Exposes a WCF operation that answers HTTP GET requests with JSON grid data built from a fixed
 * in-memory list of customers. Each call rebuilds the three sample customers and hands the
 * caller's paging, sort, group and filter arguments to ToGridModel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using Telerik.Web.Mvc;
using Telerik.Web.Mvc.Extensions;
using System.Collections;

namespace ServiceSite
{
    [ServiceContract]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class CustomersService
    {
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        public GridModel GetCustomers(int page, int size, string orderBy, string groupBy, string filter)
        {
            // AsQueryable wraps the in-memory sequence so the grid extension can compose its
            // operations over it; nothing is cached between requests.
            return Customer.GetSampleData().AsQueryable().ToGridModel(page, size, orderBy, groupBy, filter);
        }
    }

    [KnownType(typeof(Customer))]
    public class Customer
    {
        public string Name
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// Because this is an iterator, every enumeration creates new Customer objects.
        /// </summary>
        public static IEnumerable<Customer> GetSampleData()
        {
            yield return new Customer
            {
                Name = "Bob",
                Email = "bob@example.com",
            };
            
            yield return new Customer
            {
                Name = "Mark",
                Email = "mark@example.com",
            };

            yield return new Customer
            {
                Name = "John",
                Email = "john@example.com",
            };
        }
    }
}

/*
 * XML-serializable settings that map a payment type to extended operation ids and to per-category
 * mappings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Settings
{
    public sealed class PaymentTypeMapping
    {
        /// <summary>
        /// Both lists start empty, not null, so code can add to them right after construction.
        /// </summary>
        public PaymentTypeMapping()
        {
            CategoryMapping = new List<ProductCategoryMapping>();
            ExtendedOperations = new List<string>();
        }

        [XmlElement]
        public string PaymetTypeName { get; set; }

        [XmlElement]
        public Guid Id { get; set; }

        [XmlArray]
        public List<string> ExtendedOperations { get; set; }

        [XmlArray]
        public List<ProductCategoryMapping> CategoryMapping { get; set; }
    }

    /// <summary>
    /// One product category and the operation ids used for its sum and for its count.
    /// </summary>
    public sealed class ProductCategoryMapping
    {
        [XmlElement]
        public string CategoryName { get; set; }

        [XmlElement]
        public Guid Id { get; set; }

        [XmlElement]
        public string SumCategoryOperationId { get; set; }

        [XmlElement]
        public string CountCategoryOperationId { get; set; }
    }
}

/*
 * One receipt row: an immutable name, value and optional text lines. The parameterless constructor
 * gives an empty row, and HasLines tells whether there is text.
 */
using Brarovo.Framework.Common;
using Brarovo.Front.PrintTemplates.Cheques.Xslt.TemplateModels;
using System;

namespace Brarovo.CashServer.PaymentSystem.Jetton.Cheques
{
    public sealed class BraratroCardRow : IBraratroCardRow
    {
        private readonly string name;
        private readonly decimal value;
        private readonly string lines;

        public BraratroCardRow(string name, decimal value, string lines)
        {
            this.name = name;
            this.value = value;
            this.lines = lines;
        }

        /// <summary>
        /// Uses empty strings and zero rather than null, so HasLines is false for a default row.
        /// </summary>
        public BraratroCardRow()
            : this(String.Empty, decimal.Zero, String.Empty)
        {
        }

        public string Name
        {
            get { return name; }
        }

        public decimal Value
        {
            get { return value; }
        }

        public string Lines
        {
            get { return lines; }
        }

        public bool HasLines
        {
            // False for null, empty or whitespace-only text such as "  ".
            get { return !Lines.IsNullOrWhiteSpace(); }
        }
    }
}

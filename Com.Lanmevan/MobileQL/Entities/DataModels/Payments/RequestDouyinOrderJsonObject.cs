using Newtonsoft.Json;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Payments
{
    /// <summary>
    /// Represents json as (C#) object of request data for creating order at Douyin.<br/>
    /// This is not a complete data model, it only contains fields that is required by creating an order.
    /// </summary>
    public class RequestDouyinOrderJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// Each property carries both Newtonsoft and System.Text.Json attributes so either
        /// serializer writes the same wire names; a rename must change both.
        /// </summary>
        [JsonProperty("skuList")]
        [System.Text.Json.Serialization.JsonPropertyName("skuList")]
        public RequestDouyinOrderSKUJsonObject[] SKUs { get; set; }

        [JsonProperty("outOrderNo")]
        [System.Text.Json.Serialization.JsonPropertyName("outOrderNo")]
        public string OrderNo { get; set; }

        /// <summary>
        /// Integer amount; it should match the SKU unit prices times their quantities in the same
        /// unit.
        /// </summary>
        [JsonProperty("totalAmount")]
        [System.Text.Json.Serialization.JsonPropertyName("totalAmount")]
        public int TotalAmount { get; set; }

        /// <summary>
        /// Number of seconds the order stays payable.
        /// </summary>
        [JsonProperty("payExpireSeconds")]
        [System.Text.Json.Serialization.JsonPropertyName("payExpireSeconds")]
        public int PayExpireAsSeconds { get; set; }

        [JsonProperty("payNotifyUrl")]
        [System.Text.Json.Serialization.JsonPropertyName("payNotifyUrl")]
        public string PayNotifyUrl { get; set; }

        [JsonProperty("merchantUid")]
        [System.Text.Json.Serialization.JsonPropertyName("merchantUid")]
        public string MerchantUid { get; set; }

        [JsonProperty("orderEntrySchema")]
        [System.Text.Json.Serialization.JsonPropertyName("orderEntrySchema")]
        public RequestDouyinOrderSKUEntrySchemaJsonObject OrderDescriptionSchema { get; set; }


        /// <summary>
        /// This wire name starts with an upper-case letter, unlike its siblings; keep it exactly as
        /// written.
        /// </summary>
        [JsonProperty("LimitPayWayList")]
        [System.Text.Json.Serialization.JsonPropertyName("LimitPayWayList")]
        public int[] LimitPayWays { get; set; }
    }


    /// <summary>
    /// Represents json as (C#) object of SKU in data model of RequestDouyinOrderJsonObject.<br/>
    /// </summary>
    public class RequestDouyinOrderSKUJsonObject : BusinessJsonObject
    {
        [JsonProperty("skuId")]
        [System.Text.Json.Serialization.JsonPropertyName("skuId")]
        public string ProductCode { get; set; }

        /// <summary>
        /// Integer unit price, kept in the same unit as the order's total amount.
        /// </summary>
        [JsonProperty("price")]
        [System.Text.Json.Serialization.JsonPropertyName("price")]
        public int ProductUnitPrice { get; set; }

        [JsonProperty("quantity")]
        [System.Text.Json.Serialization.JsonPropertyName("quantity")]
        public int ProductQuantity { get; set; }

        [JsonProperty("title")]
        [System.Text.Json.Serialization.JsonPropertyName("title")]
        public string ProductName { get; set; }

        [JsonProperty("imageList")]
        [System.Text.Json.Serialization.JsonPropertyName("imageList")]
        public string[] ProductPictures { get; set; }

        /// <summary>
        /// Type of the order.<br/>
        /// - End time will be different if it's recurring order (which includes subscription).
        /// </summary>
        [JsonProperty("type")]
        [System.Text.Json.Serialization.JsonPropertyName("type")]
        public int ProductType { get; set; }

        [JsonProperty("tagGroupId")]
        [System.Text.Json.Serialization.JsonPropertyName("tagGroupId")]
        public string TagGroupId { get; set; }

        /// <summary>
        /// The channel to jump back to the source application
        /// </summary>
        [JsonProperty("entrySchema")]
        [System.Text.Json.Serialization.JsonPropertyName("entrySchema")]
        public RequestDouyinOrderSKUEntrySchemaJsonObject ProductDescriptionSchema { get; set; }
    }

    /// <summary>
    /// Represents json as (C#) object of entry schema in data model of RequestDouyinOrderSKUJsonObject.<br/>
    /// </summary>
    public class RequestDouyinOrderSKUEntrySchemaJsonObject : BusinessJsonObject
    {
        /// <summary>
        /// The unique Host entry to jump back, for example, "sslocal://microapp". Only "sslocal://"-prefix is allowed.
        /// </summary>
        [JsonProperty("path")]
        [System.Text.Json.Serialization.JsonPropertyName("path")]
        public string Path { get; set; }

        /// <summary>
        /// Extra params that will be sent once clicking back to the Host app
        /// </summary>
        [JsonProperty("params")]
        [System.Text.Json.Serialization.JsonPropertyName("params")]
        public string ParamsAsJson { get; set; }
    }
}

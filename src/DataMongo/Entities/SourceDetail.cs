/*
 * Ties one FeedURL to a SourceId and a CategoryId; the tests expect every post imported from that
 * feed to take this CategoryId. Its two BsonIgnore lists only fill form dropdowns.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class SourceDetail
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int SourceDetailId { get; set; }
        public int SourceId { get; set; }
        public int CategoryId { get; set; }
        public string FeedURL { get; set; }
        public bool IsActive { get; set; }

        [BsonIgnore]
        public List<SelectListItem> CategoryList { get; set; }

        [BsonIgnore]
        public List<SelectListItem> SourceList { get; set; }
    }
}

/*
 * Industry document with a hidden IndustriesId, a Description and IsActive; IndustriesList carries
 * form select options and is never saved to MongoDB.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Industries
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int IndustriesId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }

        [BsonIgnore]
        public List<SelectListItem> IndustriesList { get; set; }
    }
}

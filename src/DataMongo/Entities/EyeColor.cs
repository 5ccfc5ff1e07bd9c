/*
 * Stored MongoDB document holding an int EyeColorId, rendered as a hidden field, and a
 * Description.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class EyeColor
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int EyeColorId { get; set; }
        public string Description { get; set; }
    }
}

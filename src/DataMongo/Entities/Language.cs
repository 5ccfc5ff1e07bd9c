/*
 * MongoDB document with a hidden int LanguageId, a Description and an IsActive flag.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Language
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int LanguageId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
}

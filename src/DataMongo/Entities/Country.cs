/*
 * Country document with a hidden CountryID, a Title and isActive; CountryList holds dropdown
 * options for a view and is never written to MongoDB.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Country
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int CountryID { get; set; }
        public string Title { get; set; }
        public bool isActive { get; set; }

        [BsonIgnore]
        public List<SelectListItem> CountryList { get; set; }
    }
}

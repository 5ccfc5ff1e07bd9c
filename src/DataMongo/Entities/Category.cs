/*
 * MongoDB document for a category: an int CategoryId rendered as a hidden form field, a
 * ShortDescription, a Tag and an IsActive flag.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Category
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int CategoryId { get; set; }
        public string ShortDescription { get; set; }
        public string Tag { get; set; }
        public bool IsActive { get; set; }

        /// <summary>
        /// Not stored, so it is null after a load; it carries select-list options for a form.
        /// </summary>
        [BsonIgnore]
        public List<SelectListItem> CategoryList { get; set; }
    }
}

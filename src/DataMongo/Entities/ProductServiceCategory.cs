/*
 * Stored MongoDB document with an int ProductServiceCategoryId posted as a hidden field, a
 * Description and IsActive.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class ProductServiceCategory
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int ProductServiceCategoryId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }
    }
}

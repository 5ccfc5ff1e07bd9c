/*
 * MongoDB document with a hidden int JobCategoryId, a Description and an isActive flag.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class JobCategory
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int JobCategoryId { get; set; }
        public string Description { get; set; }
        public bool isActive { get; set; }
    }
}

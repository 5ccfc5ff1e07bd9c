/*
 * Job function document with a hidden JobFunctionId, a Description and isActive; JobFunctionList
 * holds dropdown options for a view and is skipped on save.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class JobFunction
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int JobFunctionId { get; set; }
        public string Description { get; set; }
        public bool isActive { get; set; }

        [BsonIgnore]
        public List<SelectListItem> JobFunctionList { get; set; }
    }
}

/*
 * Email template document with a hidden EmailId, a Description and IsActive; EmailTemplateList
 * holds select options for a view and, being BsonIgnore, is dropped on save and null after a load.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class EmailTemplate
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int EmailId { get; set; }
        public string Description { get; set; }
        public bool IsActive { get; set; }

        [BsonIgnore]
        public List<SelectListItem> EmailTemplateList { get; set; }
    }
}

/*
 * Feed source document with a hidden SourceId, a ShortDescription and IsActive; SourceDetail and
 * FeedPost refer to it by SourceId.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Source
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int SourceId { get; set; }
        public string ShortDescription { get; set; }
        public bool IsActive { get; set; }
    }
}

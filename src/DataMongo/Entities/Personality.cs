/*
 * MongoDB document with an int PersonalityId, emitted as a hidden form field, and its Description.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Personality
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int PersonalityId { get; set; }
        public string Description { get; set; }
    }
}

/*
 * MongoDB document with an int DrinkingHabitsId, emitted as a hidden form field, and its
 * Description.
 */
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class DrinkingHabits
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int DrinkingHabitsId { get; set; }
        public string Description { get; set; }
    }
}

/*
 * Keyed directly by the int UserId, which has no id generator, so InsertOrUpdate replaces or
 * upserts by it.
 */
using System;
using System.Web.Mvc;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class Users
    {
        [BsonId]
        [HiddenInput(DisplayValue = false)]
        public int UserId { get; set; }
        public DateTime BirthDay { get; set; }
    }
}

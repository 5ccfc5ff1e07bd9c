/*
 * Stored news post made from a feed item: text, source and category ids, link, two image slots and
 * flags; both BsonIgnore lists only feed form dropdowns.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace DataMongo.Entities
{
    public class FeedPost
    {
        public ObjectId _id { get; set; }

        [HiddenInput(DisplayValue = false)]
        public int FeedPostId { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string FullDescription { get; set; }
        public int SourceId { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// Kept as text, so it compares and sorts as a string, not as a date.
        /// </summary>
        public string PublishDate { get; set; }
        public string SourceLink { get; set; }
        /// <summary>
        /// The tests expect a file name under Content/FeedImages, for example Storm-hits-coast.jpg,
        /// or null when no image was found.
        /// </summary>
        public string ImageURL1 { get; set; }
        public string ImageURL2 { get; set; }
        public bool IsActive { get; set; }
        public bool IsUpcoming { get; set; }

        [BsonIgnore]
        public List<SelectListItem> CategoryList { get; set; }

        [BsonIgnore]
        public List<SelectListItem> SourceList { get; set; }
    }
}

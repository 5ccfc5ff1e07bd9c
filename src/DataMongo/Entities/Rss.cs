namespace DataMongo.Entities
{
    /// <summary>
    /// One item of an RSS feed, as RssReader reads it.
    /// </summary>
    public class Rss
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public string PublishDate { get; set; }
        public string ImageUrl { get; set; }
    }
}

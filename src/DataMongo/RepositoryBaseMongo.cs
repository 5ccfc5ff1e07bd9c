using System.Collections.Generic;
using System.Configuration;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;

namespace DataMongo
{
    /// <summary>
    /// Reads and writes one MongoDB collection. The server and the database come from the
    /// appSettings MongoConnectionString and MongoDatabase.
    /// </summary>
    public class RepositoryBaseMongo
    {
        private readonly IMongoDatabase database;
        private readonly string collectionName;

        public RepositoryBaseMongo(string collectionName)
        {
            var client = new MongoClient(ConfigurationManager.AppSettings["MongoConnectionString"]);
            database = client.GetDatabase(ConfigurationManager.AppSettings["MongoDatabase"]);
            this.collectionName = collectionName;
        }

        public IEnumerable<T> GetAll<T>()
        {
            return database.GetCollection<T>(collectionName).Find(new BsonDocument()).ToList();
        }

        /// <summary>
        /// Inserts an entity whose _id is still empty (the driver then gives it one), else replaces
        /// the document with that _id, inserting it when there is none.
        /// </summary>
        public void InsertOrUpdate<T>(T entity)
        {
            var collection = database.GetCollection<T>(collectionName);
            var idMember = BsonClassMap.LookupClassMap(typeof(T)).IdMemberMap;
            object id = idMember.Getter(entity);
            if (idMember.IdGenerator != null && idMember.IdGenerator.IsEmpty(id))
                collection.InsertOne(entity);
            else
                collection.ReplaceOne(new BsonDocument("_id", BsonValue.Create(id)), entity, new ReplaceOptions { IsUpsert = true });
        }

        public void Delete<T>(object id)
        {
            database.GetCollection<T>(collectionName).DeleteOne(new BsonDocument("_id", BsonValue.Create(id)));
        }
    }
}

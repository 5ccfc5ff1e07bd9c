// Stand-in for a MongoDB server, which can't be had on this machine. It listens on 127.0.0.1 and
// speaks the MongoDB wire protocol (OP_QUERY and OP_MSG) for what the driver sends for DataMongo's
// RepositoryBaseMongo: the handshake, find with an equality filter or none, insert, update as a
// replace with upsert, and delete; every other command gets a plain ok. Documents live in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoStandIn
{
    public class Server
    {
        private const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
        private readonly Dictionary<string, List<BsonDocument>> collections = new Dictionary<string, List<BsonDocument>>();
        private readonly TcpListener listener;
        private int lastId;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 27017;
            new Server(port).Start();
            Console.WriteLine("MongoDB stand-in listening on 127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        public Server(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new BinaryReader(stream);
                var writer = new BinaryWriter(stream);
                try
                {
                    while (true)
                    {
                        int length = reader.ReadInt32();
                        int requestId = reader.ReadInt32();
                        reader.ReadInt32();
                        int opCode = reader.ReadInt32();
                        var body = new BinaryReader(new MemoryStream(reader.ReadBytes(length - 16)));
                        byte[] reply = opCode == OpQuery ? ReplyToQuery(body) : ReplyToMessage(body);
                        writer.Write(16 + reply.Length);
                        writer.Write(Interlocked.Increment(ref lastId));
                        writer.Write(requestId);
                        writer.Write(opCode == OpQuery ? OpReply : OpMsg);
                        writer.Write(reply);
                        writer.Flush();
                    }
                }
                catch (EndOfStreamException) { }
                catch (IOException) { }
            }
        }

        // OP_QUERY is only used for the first handshake: flags, collection name, skip, count, command.
        private byte[] ReplyToQuery(BinaryReader body)
        {
            body.ReadInt32();
            ReadCString(body);
            body.ReadInt32();
            body.ReadInt32();
            byte[] document = Run(ReadDocument(body)).ToBson();
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            writer.Write(0);
            writer.Write(0L);
            writer.Write(0);
            writer.Write(1);
            writer.Write(document);
            return reply.ToArray();
        }

        // OP_MSG: flags, then sections: kind 0 is the command, kind 1 a named sequence of documents.
        private byte[] ReplyToMessage(BinaryReader body)
        {
            uint flags = body.ReadUInt32();
            long end = body.BaseStream.Length - ((flags & 1) != 0 ? 4 : 0);
            BsonDocument command = null;
            var sequences = new Dictionary<string, BsonArray>();
            while (body.BaseStream.Position < end)
            {
                if (body.ReadByte() == 0)
                {
                    command = ReadDocument(body);
                    continue;
                }
                long sectionEnd = body.BaseStream.Position + body.ReadInt32();
                var documents = new BsonArray();
                sequences[ReadCString(body)] = documents;
                while (body.BaseStream.Position < sectionEnd)
                    documents.Add(ReadDocument(body));
            }
            foreach (var sequence in sequences)
                command[sequence.Key] = sequence.Value;
            var reply = new MemoryStream();
            var writer = new BinaryWriter(reply);
            writer.Write(0u);
            writer.Write((byte)0);
            writer.Write(Run(command).ToBson());
            return reply.ToArray();
        }

        private BsonDocument Run(BsonDocument command)
        {
            string name = command.GetElement(0).Name.ToLowerInvariant();
            lock (collections)
            {
                switch (name)
                {
                    case "hello":
                    case "ismaster":
                        return new BsonDocument
                        {
                            { "ismaster", true }, { "isWritablePrimary", true }, { "helloOk", true },
                            { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 },
                            { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                            { "logicalSessionTimeoutMinutes", 30 }, { "connectionId", 1 },
                            { "minWireVersion", 0 }, { "maxWireVersion", 21 }, { "readOnly", false }, { "ok", 1.0 }
                        };
                    case "find":
                        BsonDocument filter = command.GetValue("filter", new BsonDocument()).AsBsonDocument;
                        // The whole result is returned in firstBatch with cursor id 0, so the
                        // driver sends no getMore; a MongoDB server caps the first batch, 101
                        // documents by default, and leaves a cursor open for the rest.
                        var found = new BsonArray(Collection(command).Where(d => Matches(d, filter)));
                        return new BsonDocument
                        {
                            { "cursor", new BsonDocument { { "firstBatch", found }, { "id", 0L }, { "ns", command["$db"] + "." + command[0] } } },
                            { "ok", 1.0 }
                        };
                    case "insert":
                        var inserted = command["documents"].AsBsonArray.Select(d => d.AsBsonDocument).ToList();
                        // Documents are kept exactly as sent: one without _id gets none, and a
                        // repeated _id is stored twice, whereas MongoDB adds an ObjectId _id and
                        // rejects the duplicate key.
                        Collection(command).AddRange(inserted);
                        return new BsonDocument { { "n", inserted.Count }, { "ok", 1.0 } };
                    case "update":
                        return Update(command);
                    case "delete":
                        int deleted = 0;
                        List<BsonDocument> documents = Collection(command);
                        foreach (BsonDocument delete in command["deletes"].AsBsonArray)
                        {
                            var matching = documents.Where(d => Matches(d, delete["q"].AsBsonDocument)).ToList();
                            if (delete.GetValue("limit", 0).ToInt32() == 1)
                                matching = matching.Take(1).ToList();
                            matching.ForEach(d => documents.Remove(d));
                            deleted += matching.Count;
                        }
                        return new BsonDocument { { "n", deleted }, { "ok", 1.0 } };
                    default:
                        return new BsonDocument("ok", 1.0);
                }
            }
        }

        private BsonDocument Update(BsonDocument command)
        {
            int matched = 0;
            var upserted = new BsonArray();
            List<BsonDocument> documents = Collection(command);
            BsonArray updates = command["updates"].AsBsonArray;
            for (int i = 0; i < updates.Count; i++)
            {
                BsonDocument query = updates[i]["q"].AsBsonDocument;
                BsonDocument replacement = updates[i]["u"].AsBsonDocument;
                int index = documents.FindIndex(d => Matches(d, query));
                if (index >= 0)
                {
                    if (!replacement.Contains("_id"))
                        replacement.InsertAt(0, documents[index].GetElement("_id"));
                    documents[index] = replacement;
                    matched++;
                }
                else if (updates[i].AsBsonDocument.GetValue("upsert", false).ToBoolean())
                {
                    if (!replacement.Contains("_id"))
                        replacement.InsertAt(0, new BsonElement("_id", query.GetValue("_id", ObjectId.GenerateNewId())));
                    documents.Add(replacement);
                    upserted.Add(new BsonDocument { { "index", i }, { "_id", replacement["_id"] } });
                }
            }
            // nModified counts every matched replacement, even one identical to the stored
            // document, which MongoDB would leave out of nModified.
            var reply = new BsonDocument { { "n", matched + upserted.Count }, { "nModified", matched } };
            if (upserted.Count > 0)
                reply["upserted"] = upserted;
            reply["ok"] = 1.0;
            return reply;
        }

        private List<BsonDocument> Collection(BsonDocument command)
        {
            string key = command["$db"] + "." + command[0];
            List<BsonDocument> documents;
            if (!collections.TryGetValue(key, out documents))
                collections[key] = documents = new List<BsonDocument>();
            return documents;
        }

        private static bool Matches(BsonDocument document, BsonDocument filter)
        {
            // Only plain equality on top-level fields is checked; an operator such as $gt or a
            // dotted path is treated as a literal field name, which MongoDB would instead evaluate
            // as a query operator or a nested path.
            return filter.All(e => document.Contains(e.Name) && document[e.Name].CompareTo(e.Value) == 0);
        }

        private static BsonDocument ReadDocument(BinaryReader body)
        {
            int size = body.ReadInt32();
            body.BaseStream.Position -= 4;
            return BsonSerializer.Deserialize<BsonDocument>(body.ReadBytes(size));
        }

        private static string ReadCString(BinaryReader body)
        {
            var bytes = new List<byte>();
            for (byte b = body.ReadByte(); b != 0; b = body.ReadByte())
                bytes.Add(b);
            return System.Text.Encoding.UTF8.GetString(bytes.ToArray());
        }
    }
}

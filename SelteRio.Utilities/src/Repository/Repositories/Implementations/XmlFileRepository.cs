using System;
using System.IO;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Repository.Repositories.Interfaces;
using SelteRio.Utilities.SerializationUtils;

namespace SelteRio.Repository.Repositories.Implementations
{
    /// <summary>
    /// Keeps one object as an XML file. A missing or unreadable file loads as the default
    /// provider's object; after loading, the processing function may repair the object and the
    /// resave check decides whether it is written back at once.
    /// </summary>
    public class XmlFileRepository<T> : IRepository<T> where T : class
    {
        private readonly string _filePath;
        private IFactory<T> _defaultProvider;

        public XmlFileRepository(string filePath)
        {
            _filePath = filePath;
        }

        public Func<T, T> LoadProcessingFunc { get; set; }

        public Func<T, bool> CheckForInstantResaveFunc { get; set; }

        public static XmlFileRepository<T> Create(string filePath)
        {
            return new XmlFileRepository<T>(filePath);
        }

        public XmlFileRepository<T> SetDefaultProvider(IFactory<T> defaultProvider)
        {
            _defaultProvider = defaultProvider;
            return this;
        }

        public T Load()
        {
            T loaded = File.Exists(_filePath) ? Serializer.DeserializeXml(typeof(T), _filePath, true) as T : null;

            if (LoadProcessingFunc != null)
            {
                loaded = LoadProcessingFunc(loaded);
            }

            if (loaded is null)
            {
                return _defaultProvider?.Construct();
            }

            if (CheckForInstantResaveFunc != null && CheckForInstantResaveFunc(loaded))
            {
                Save(loaded);
            }

            return loaded;
        }

        public void Save(T item)
        {
            var folder = Path.GetDirectoryName(_filePath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            Serializer.SerializeXml(item, _filePath);
        }
    }
}

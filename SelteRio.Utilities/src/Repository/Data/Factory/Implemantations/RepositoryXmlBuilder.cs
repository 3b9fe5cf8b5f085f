/*
 * Wraps an XmlFileRepository made for the given path and sets its default provider, load
 * processing and resave check through chained calls, each of which returns the builder. Build
 * hands back that same repository object as IRepository<T>. The builder checks nothing, and every
 * setter may be left out or called again, the last call winning.
 */
using System;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Repository.Repositories.Implementations;
using SelteRio.Repository.Repositories.Interfaces;

namespace SelteRio.Repository.Data.Factory.Implemantations
{
    /// <summary>
    /// Builds an XML file repository step by step.
    /// </summary>
    public class RepositoryXmlBuilder<T> where T : class
    {
        private readonly XmlFileRepository<T> _repository;

        private RepositoryXmlBuilder(string filePath)
        {
            _repository = XmlFileRepository<T>.Create(filePath);
        }

        public static RepositoryXmlBuilder<T> Create(string filePath)
        {
            return new RepositoryXmlBuilder<T>(filePath);
        }

        public RepositoryXmlBuilder<T> SetDefaultProvider(IFactory<T> defaultProvider)
        {
            _repository.SetDefaultProvider(defaultProvider);
            return this;
        }

        public RepositoryXmlBuilder<T> SetLoadProcessingFunc(Func<T, T> loadProcessingFunc)
        {
            _repository.LoadProcessingFunc = loadProcessingFunc;
            return this;
        }

        public RepositoryXmlBuilder<T> SetCheckForInstantResaveFunc(Func<T, bool> checkForInstantResaveFunc)
        {
            _repository.CheckForInstantResaveFunc = checkForInstantResaveFunc;
            return this;
        }

        /// <summary>
        /// Each call returns the one instance made in the constructor, so calling a setter on the
        /// builder after Build still changes a repository already handed out.
        /// </summary>
        public IRepository<T> Build()
        {
            return _repository;
        }
    }
}

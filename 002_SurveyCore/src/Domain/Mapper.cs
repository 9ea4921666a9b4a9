/*
 * Base for two-way conversion between a persistent model and a message type. Model-to-message
 * calls end in the abstract generic Map<T,K>. Message-to-model loads the stored record by the id a
 * subclass pulls from the message, or starts a new one, and the subclass then copies the fields
 * onto it.
 */
using System;
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain
{
    public abstract class Mapper<TModel, TMessage> : IMapper<TModel, TMessage> where TModel : PersistentObject, new()
    {
        private readonly IRepository<TModel> _repository;

        protected Mapper(IRepository<TModel> repository)
        {
            _repository = repository;
        }

        public virtual TMessage MapForm(TModel model)
        {
            return Map<TMessage>(model);
        }

        public TMessage2 Map<TMessage2>(TModel model)
        {
            return Map<TModel, TMessage2>(model);
        }

        public abstract K Map<T, K>(T model);

        public virtual TModel Map(TMessage message)
        {
            // An id with no stored record gives a fresh TModel, so an unmatched id turns into a
            // create.
            var model = _repository.GetById(GetIdFromMessage(message)) ?? new TModel();
            MapToModel(message, model);
            return model;
        }

        protected abstract Guid GetIdFromMessage(TMessage message);
        protected abstract void MapToModel(TMessage message, TModel model);

        protected static DateTime? ToDateTime(string value)
        {
            DateTime date;
            var parsed = DateTime.TryParse(value, out date);
            // Unparseable or null text gives null instead of throwing.
            if (!parsed) return null;
            return date;
        }

        protected static int ToInt32(string value)
        {
            // Null or empty gives 0. Other text goes to Convert.ToInt32, so "42" gives 42 and
            // "abc" throws.
            if (string.IsNullOrEmpty(value)) return 0;
            return Convert.ToInt32(value);
        }
    }
}

/*
 * Converts a persistent model to a message and back, and also to any other message type.
 */
using Tarantino.Core.Commons.Model;

namespace Survey.Core.Domain
{
    public interface IMapper<TModel, TMessage>
        where TModel : PersistentObject, new()
    {
        TMessage MapForm(TModel model);
        TMessage2 Map<TMessage2>(TModel model);
        TModel Map(TMessage message);
    }
}

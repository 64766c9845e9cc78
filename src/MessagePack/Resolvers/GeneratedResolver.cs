using System;
using System.Linq;
using MessagePack.Formatters;

namespace MessagePack.Resolvers
{
    /// <summary>
    /// The resolver that goes with the generated formatters beside it (MessagePack.Formatters.*):
    /// each type that has a generated formatter is read and written by it, every other type by the
    /// standard resolver. Registered as the default before the first scene loads, so the MagicOnion
    /// clients and the hub use it.
    /// </summary>
    public class GeneratedResolver : IFormatterResolver
    {
        public static readonly IFormatterResolver Instance = new GeneratedResolver();

        public IMessagePackFormatter<T> GetFormatter<T>() => Cache<T>.Formatter;

        static class Cache<T>
        {
            public static readonly IMessagePackFormatter<T> Formatter = (IMessagePackFormatter<T>)typeof(GeneratedResolver).Assembly.GetTypes()
                .Where(t => t.Namespace != null && t.Namespace.StartsWith("MessagePack.Formatters.") && typeof(IMessagePackFormatter<T>).IsAssignableFrom(t))
                .Select(Activator.CreateInstance).FirstOrDefault();
        }

        [UnityEngine.RuntimeInitializeOnLoadMethod(UnityEngine.RuntimeInitializeLoadType.BeforeSceneLoad)]
        public static void Register()
        {
            MessagePackSerializer.DefaultOptions = MessagePackSerializerOptions.Standard.WithResolver(CompositeResolver.Create(Instance, StandardResolver.Instance));
        }
    }
}

using System;
using System.Collections.Generic;
using Contract = GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Converts between the remoting contract's types and the client's. Enums are matched by
    /// member name, because the two sides list some members in another order; a name the other
    /// side lacks becomes that side's default (Unknown for host types).
    /// </summary>
    public static class Converters
    {
        private static TTo ByName<TTo>(Enum value, TTo fallback) where TTo : struct
        {
            TTo result;
            return Enum.TryParse(value.ToString(), out result) && Enum.IsDefined(typeof(TTo), result) ? result : fallback;
        }

        public static Contract.Platform Convert(HostType t) { return ByName(t, Contract.Platform.Unknown); }
        public static HostType Convert(Contract.Platform p) { return ByName(p, HostType.Unknown); }
        public static Message.Header Convert(Contract.MessageHeader h) { return ByName(h, default(Message.Header)); }
        public static Contract.MessageHeader Convert(Message.Header h) { return ByName(h, default(Contract.MessageHeader)); }
        public static Message.Chapter.Category Convert(Contract.Category c) { return ByName(c, Message.Chapter.Category.Other); }
        public static Contract.Category Convert(Message.Chapter.Category c) { return ByName(c, Contract.Category.Other); }
        public static Team.MemberRole Convert(Contract.MemberRole r) { return ByName(r, default(Team.MemberRole)); }

        /// <summary>
        /// A contract key-value pair becomes a paragraph typed after its value.
        /// </summary>
        public static Message.Chapter.IParagraph Convert(Contract.KeyValuePair kvp)
        {
            var type = typeof(Message.Chapter.Paragraph<>).MakeGenericType(kvp.Value == null ? typeof(object) : kvp.Value.GetType());
            var p = (Message.Chapter.IParagraph)Activator.CreateInstance(type);
            p.Key = ByName(kvp.Key, Message.Chapter.ParagraphKey.Other);
            p.OtherKey = kvp.AlternativeKey;
            p.Value = kvp.Value;
            return p;
        }

        public static Contract.Address Convert(Message.Address a)
        {
            return a == null ? null : new Contract.Address { UserName = a.UserName, ClientID = a.ClientID, SoftwarePlatform = Convert(a.HostType) };
        }

        /// <summary>
        /// A client message becomes a contract message for sending.
        /// </summary>
        public static Contract.Message Convert(Message m)
        {
            var body = new List<Contract.BodyElement>();
            foreach (var ch in m.Body)
            {
                var content = new List<Contract.KeyValuePair>();
                foreach (var p in ch.Paragraphs)
                    content.Add(new Contract.KeyValuePair { Key = ByName(p.Key, Contract.ElementKey.Other), AlternativeKey = p.OtherKey, Value = p.Value });
                body.Add(new Contract.BodyElement { Key = Convert(ch.Title), Content = content });
            }
            return new Contract.Message { From = Convert(m.From), To = Convert(m.To), Header = Convert(m.Title), Body = body };
        }

        public static VersionInformation Convert(Contract.VersionInformation v)
        {
            return new VersionInformation(v.Version, v.TimeStamp, v.HashCode, v.ContentHashCode, v.CriticalContentHashCode);
        }
    }

    /// <summary>
    /// Type checks used when cloning message paragraphs.
    /// </summary>
    public static class TypeTools
    {
        public static bool ImplementsInterface(Type type, Type interfaceType)
        {
            return Array.IndexOf(type.GetInterfaces(), interfaceType) >= 0;
        }

        public static bool IsGenericList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}

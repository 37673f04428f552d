using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace AdvancedSchedulePro
{
    /// <summary>
    /// Binary serialization, which the [Serializable] and [NonSerialized] marks of Task and
    /// ActionBase are written for.
    /// </summary>
    public class SerializationUtils
    {
        public static byte[] Serialize(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static object Deserialize(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream(data))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}

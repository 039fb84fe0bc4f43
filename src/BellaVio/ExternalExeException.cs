using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace BellaVio
{
  /// <summary>
  /// Exception when executing an external executable
  /// </summary>
  public class ExternalExeException
  {
    /// <summary>
    /// Deserialize the Exception type
    /// </summary>
    /// <param name="fileName">Input file name</param>
    /// <returns>Exception object or null if not found</returns>
    public static Exception Deserialize(string fileName)
    {
      // A missing error file means the helper program reported no exception.
      if (!File.Exists(fileName))
      {
        return null;
      }

      // The binder limits deserialization to exception types, primitives, strings, objects and the
      // internal dictionary behind Exception.Data; any other type throws SerializationException.
      BinaryFormatter formatter = new BinaryFormatter { Binder = new ExceptionBinder() };
      using (Stream stream = File.Open(fileName, FileMode.Open))
      {
        return (Exception)formatter.Deserialize(stream); // any exception will be returned as a generic exception
      }
    }

    /// <summary>
    /// Only allows exception types and the data they carry
    /// </summary>
    private sealed class ExceptionBinder : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        Type type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName), false);
        if ((type == null) || !IsAllowed(type))
        {
          throw new SerializationException(string.Format("Unexpected type in exception file: {0}", typeName));
        }

        return type;
      }

      private static bool IsAllowed(Type type)
      {
        if (type.IsArray)
        {
          // Arrays are allowed only when their element type is allowed, checked recursively.
          return IsAllowed(type.GetElementType());
        }

        if (type.IsPrimitive || (type == typeof(string)) || (type == typeof(object)) || typeof(Exception).IsAssignableFrom(type))
        {
          return true;
        }

        // Exception.Data is stored as this internal type, so it and its nested types must bind for
        // a serialized exception to load.
        Type dataType = typeof(Exception).Assembly.GetType("System.Collections.ListDictionaryInternal");
        return (dataType != null) && ((type == dataType) || (type.DeclaringType == dataType));
      }
    }
  }
}

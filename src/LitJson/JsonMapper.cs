/*
 * Declares delegate shapes for creating JSON wrappers and for custom export and import
 * conversions, with generic public forms beside untyped internal ones, plus PropertyMetadata for a
 * mapped member.
 */
using System;
using System.Reflection;

namespace LitJson
{
    public delegate IJsonWrapper WrapperFactory ();

    internal delegate void ExporterFunc (object obj, JsonWriter writer);
    public delegate void ExporterFunc<T> (T obj, JsonWriter writer);

    internal delegate object ImporterFunc (object input);
    public delegate TValue ImporterFunc<TJson,TValue> (TJson input);

    internal struct PropertyMetadata
    {
      public MemberInfo Info;
      public bool       IsField;
      public Type       Type;
    }
}

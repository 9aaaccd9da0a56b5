/*
 * Declares the internal JsonType kinds a JSON value can take, including Null.
 */
using System;
using LitJson;

namespace JsonCsharp {
    internal enum JsonType {
        None,

        Boolean,
        Int,
        UInt,
        Long,
        ULong,
        Double,
        String,

        Object,
        Array,

        Null
    }
}

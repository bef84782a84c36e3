/*
 * Defines text-mode and container-type enums plus a static JSON entry point whose Parse hands the
 * string to JSONNode.Parse.
 */
using System;

namespace SimpleJSON
{
    public enum JSONTextMode
    {
        Compact,
        Indent
    }

    public enum JSONContainerType
    {
        Array,
        Object
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}

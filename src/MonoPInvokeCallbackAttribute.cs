/*
 * Declares a MonoPInvokeCallback attribute whose constructor ignores the type it is given.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;


public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}

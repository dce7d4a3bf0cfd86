/*
 * Declares an attribute that takes a type and stores nothing from it.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type)
	{
	}
}

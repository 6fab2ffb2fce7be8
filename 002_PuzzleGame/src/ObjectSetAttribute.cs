/*
 * Field attribute that carries one or more path strings; Path is always the first entry of
 * PathArry.
 */
using UnityEngine;
using System;

[AttributeUsage(AttributeTargets.Field)]
public class ObjectSetAttribute : Attribute {
	public ObjectSetAttribute(string path) {
		Path = path;
		PathArry = new string[]{path};
	}
	
	public ObjectSetAttribute(params string[] path) {
		Path = path[0];
		PathArry = path;
	}
	public string Path {private set; get;}
	public string[] PathArry{private set; get;}
}

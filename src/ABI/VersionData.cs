/*
 * One key and version pair read from the patch list.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace ABI
{
	public class VersionData
	{
		public string key;
		public int version;
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace RbaCommunicationConfiguration
{
	internal static class EnumExtensions
	{
		/// <summary>
		/// The member's TdaValue text; a member without one gives its Description, as the
		/// DownloadTypeValues members do, and else its name.
		/// </summary>
		public static string GetTdaValue(this Enum value)
		{
			return value.GetAttribute<TdaValueAttribute>()?.Value
				?? value.GetAttribute<DescriptionAttribute>()?.Description
				?? value.ToString();
		}

		internal static T GetAttribute<T>(this Enum value) where T : Attribute
		{
			return value.GetType().GetField(value.ToString())?.GetCustomAttribute<T>();
		}

		/// <summary>
		/// The bytes as hexadecimal text, two digits a byte: { 0x9F, 0x02 } gives "9F02".
		/// </summary>
		public static string ByteArrayToString(this byte[] bytes)
		{
			return string.Concat(bytes.Select(b => b.ToString("X2")));
		}
	}

	internal static class EnumList
	{
		/// <summary>
		/// The members of T in declaration order, for a combo box bound with ValueMember "Key" and
		/// DisplayMember "Value": Key is the member, Value its Display text, else its TdaValue.
		/// </summary>
		public static List<KeyValuePair<T, string>> Of<T>() where T : struct, Enum
		{
			return typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
				.OrderBy(f => f.MetadataToken)
				.Select(f => (T)f.GetValue(null))
				.Select(v => new KeyValuePair<T, string>(v, v.GetAttribute<DisplayAttribute>()?.Text ?? v.GetTdaValue()))
				.ToList();
		}
	}
}

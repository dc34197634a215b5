using System;

namespace RbaCommunicationConfiguration
{
	/// <summary>
	/// The text that TDA.XML holds for an enum member, read back with GetTdaValue.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal class TdaValueAttribute : Attribute
	{
		public TdaValueAttribute(string value)
		{
			Value = value;
		}

		public string Value { get; }
	}

	/// <summary>
	/// The text that a combo box shows for an enum member, where it differs from its TdaValue.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal class DisplayAttribute : Attribute
	{
		public DisplayAttribute(string text)
		{
			Text = text;
		}

		public string Text { get; }
	}
}

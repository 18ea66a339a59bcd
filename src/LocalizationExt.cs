/*
 * Reads display names and descriptions of types from their attributes. DisplayNameResAttribute
 * looks its text up by reflection in a resource class's public static property, so GetDisplayName
 * gives the localized name when a type carries it.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace LocalizationExt
{
	/// <summary>
	/// A DisplayName read from a resource class's public static string property, so that it
	/// follows the resource class's culture.
	/// </summary>
	public class DisplayNameResAttribute : DisplayNameAttribute
	{
		private readonly Type ResourceType;
		private readonly string ResourceName;

		public DisplayNameResAttribute(Type aResourceType, string aResourceName)
		{
			ResourceType = aResourceType;
			ResourceName = aResourceName;
		}

		public override string DisplayName
		{
			// The property is looked up again on every read, so a culture change in the resource
			// class shows up on the next read; a value that is not a string gives null.
			get { return ResourceType.GetProperty(ResourceName, BindingFlags.Public | BindingFlags.Static).GetValue(null, null) as string; }
		}
	}

	public static class TypeExtensions
	{
		public static string GetDisplayName(this Type aType)
		{
			// This also finds a DisplayNameResAttribute, because it derives from
			// DisplayNameAttribute, and then reads its overridden DisplayName.
			DisplayNameAttribute lAttribute = Attribute.GetCustomAttribute(aType, typeof(DisplayNameAttribute)) as DisplayNameAttribute;
			return lAttribute != null ? lAttribute.DisplayName : aType.Name;
		}

		public static string GetDescription(this Type aType)
		{
			DescriptionAttribute lAttribute = Attribute.GetCustomAttribute(aType, typeof(DescriptionAttribute)) as DescriptionAttribute;
			// Unlike GetDisplayName, there is no fallback here: a type without the attribute gives
			// null.
			return lAttribute != null ? lAttribute.Description : null;
		}
	}
}

using System;

namespace TaldeDex
{
	/// <summary>
	/// Marks a field as a game design parameter that can be tuned remotely, under a category
	/// (e.g. "Enemies", "Camera") with a description.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class GameDesignParamAttribute : Attribute
	{
		public readonly string category;
		public readonly string description;

		public GameDesignParamAttribute(string category, string description)
		{
			this.category = category;
			this.description = description;
		}
	}
}

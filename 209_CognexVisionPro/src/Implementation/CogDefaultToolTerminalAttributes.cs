using System;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// Names one of a tool class's default input terminals: its position among the inputs, the
	/// path of the member it reads, and the name shown for it (the path when none is given).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class CogDefaultToolInputTerminalAttribute : Attribute
	{
		private readonly int mIndex;
		private readonly string mPath;
		private readonly string mName;

		public CogDefaultToolInputTerminalAttribute(int index, string path)
			: this(index, path, path)
		{
		}

		public CogDefaultToolInputTerminalAttribute(int index, string path, string name)
		{
			mIndex = index;
			mPath = path;
			mName = name ?? path;
		}

		public int Index { get { return mIndex; } }
		public string Path { get { return mPath; } }
		public string Name { get { return mName; } }
	}

	/// <summary>
	/// Names one of a tool class's default output terminals, as
	/// <see cref="CogDefaultToolInputTerminalAttribute"/> does for the inputs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class CogDefaultToolOutputTerminalAttribute : Attribute
	{
		private readonly int mIndex;
		private readonly string mPath;
		private readonly string mName;

		public CogDefaultToolOutputTerminalAttribute(int index, string path)
			: this(index, path, path)
		{
		}

		public CogDefaultToolOutputTerminalAttribute(int index, string path, string name)
		{
			mIndex = index;
			mPath = path;
			mName = name ?? path;
		}

		public int Index { get { return mIndex; } }
		public string Path { get { return mPath; } }
		public string Name { get { return mName; } }
	}
}

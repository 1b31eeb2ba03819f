using System.IO;

namespace XDR
{
	/// <summary>
	/// A protocol message. Each message class holds a public const int nMsgID and a public no-arg
	/// constructor. While the sub-message flag is set the message is nested in another and its id is
	/// neither counted, written nor read.
	/// </summary>
	public abstract class IMessage
	{
		public abstract int GetID();
		public abstract string GetName();
		public abstract int GetLength();
		public abstract void Save(BinaryWriter stream);
		public abstract void Load(BinaryReader stream);
		public abstract void SetSubMessageFlag(bool bSubMessageFlag);
		public abstract bool GetSubMessageFlag();
	}
}

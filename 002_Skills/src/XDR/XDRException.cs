/*
 * An exception in the XDR namespace that carries only a message.
 */
using System;

namespace XDR
{
	public class XDRException : Exception
	{
		public XDRException(string message) : base(message)
		{
		}
	}
}

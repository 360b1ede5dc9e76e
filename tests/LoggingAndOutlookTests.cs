/*
 * Checks that only the console appender writes to the console, the byte layout that
 * MapiRecipientPropertyStream.ToBytes produces, and that cloning an interpretor returns a new
 * object of the same type.
 */
using System;
using System.IO;
using Aspose.Network.Logging;
using Aspose.Network.Outlook;
using Xunit;

namespace Library.Tests
{
	public class LoggingAndOutlookTests
	{
		[Fact]
		public void ConsoleAppenderWritesEachEntryOnItsOwnLine()
		{
			TextWriter saved = Console.Out;
			StringWriter output = new StringWriter();
			// Console.Out is swapped for a StringWriter to capture output, and it is restored in
			// finally even if an append throws.
			Console.SetOut(output);
			try
			{
				AppenderCollection appenders = new AppenderCollection();
				appenders.Add(new ConsoleAppender());
				appenders.Add(new DebugAppender());
				foreach (IAppender appender in appenders)
				{
					appender.Append(new LogEntry("first"));
					appender.Append(new LogEntry("second"));
				}
			}
			finally
			{
				Console.SetOut(saved);
			}
			string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			// The DebugAppender adds nothing to the console. The ConsoleAppender's two entries
			// each end in a newline, so the split gives two lines plus a trailing empty string,
			// and each line ends with a space and the message.
			Assert.Equal(3, lines.Length);
			Assert.EndsWith(" first", lines[0]);
			Assert.EndsWith(" second", lines[1]);
			Assert.Equal("", lines[2]);
		}

		[Fact]
		public void RecipientStreamGivesReservedBytesThenSixteenBytesAProperty()
		{
			MapiRecipientPropertyStream stream = new MapiRecipientPropertyStream();
			stream.Properties[0x3A40000BL] = new MapiProperty { IsSigned = false, Data = new byte[] { 1 } };
			stream.Properties[0x0FFE0003L] = new MapiProperty { IsSigned = true, Data = new byte[] { 6, 0, 0, 0 } };
			byte[] bytes = stream.ToBytes();
			Assert.Equal(8 + 16 + 16, bytes.Length);
			Assert.Equal(new byte[8], Sub(bytes, 0, 8));
			// Each entry holds the tag in little-endian order, then 4 bytes that are 2 here and 6
			// for the signed entry, then the data padded with zeros to 8 bytes. The entries appear
			// in the order they were added.
			Assert.Equal(new byte[] { 0x0B, 0, 0x40, 0x3A, 2, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 }, Sub(bytes, 8, 16));
			Assert.Equal(new byte[] { 0x03, 0, 0xFE, 0x0F, 6, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 }, Sub(bytes, 24, 16));
		}

		[Fact]
		public void InterpretorCloneGivesANewInterpretor()
		{
			NormalMessageMailMessageInterpretor interpretor = new NormalMessageMailMessageInterpretor();
			MailMessageInterpretor clone = interpretor.Clone();
			Assert.IsType<NormalMessageMailMessageInterpretor>(clone);
			Assert.NotSame(interpretor, clone);
		}

		private static byte[] Sub(byte[] bytes, int start, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(bytes, start, part, 0, length);
			return part;
		}
	}
}

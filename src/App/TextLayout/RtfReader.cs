using App.Rendering;

namespace App.TextLayout
{
	/// <summary>
	/// Reads RTF text into a document: each \pict group through FieldParser.ReadPicture and each
	/// \shp group through FieldParser.ReadShape. A shape in a \shpgrp group is nested.
	/// </summary>
	internal static class RtfReader
	{
		internal static LayoutState Read(string rtf)
		{
			FieldParser parser = new FieldParser();
			RenderConstants.Cursor cursor = new RenderConstants.Cursor(rtf);
			RenderConstants.bJvZwXtH6J = cursor;
			while (parser.TokenizeRtf(cursor))
			{
				if (!cursor.cyE52nfcx)
				{
					continue;
				}
				if (cursor.uuFUXYDrM == "pict")
				{
					// Bit 16384 outlives a shape's group; a picture out here belongs to no shape.
					RenderConstants.NANh1kErLQ(ref cursor.chh, 16384);
					parser.ReadPicture(cursor);
				}
				else if (cursor.uuFUXYDrM == "shp")
				{
					parser.ReadShape(cursor);
				}
				else if (cursor.uuFUXYDrM == "shpgrp")
				{
					cursor.chj[cursor.xli3pGqNU].mOph2ETbs0 |= 65536;
				}
			}
			return parser.LayoutState;
		}
	}
}

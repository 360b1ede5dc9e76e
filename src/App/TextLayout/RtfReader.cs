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
			RenderConstants.DefaultContext = cursor;
			while (parser.TokenizeRtf(cursor))
			{
				if (!cursor.IsControlWord)
				{
					continue;
				}
				if (cursor.Keyword == "pict")
				{
					// Bit 16384 outlives a shape's group; a picture out here belongs to no shape.
					RenderConstants.ClearBits(ref cursor.ShapeFlags, 16384);
					parser.ReadPicture(cursor);
				}
				else if (cursor.Keyword == "shp")
				{
					parser.ReadShape(cursor);
				}
				else if (cursor.Keyword == "shpgrp")
				{
					cursor.States[cursor.Depth].Flags |= 65536;
				}
			}
			return parser.LayoutState;
		}
	}
}

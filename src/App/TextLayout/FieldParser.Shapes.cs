/*
 * Reads the contents of one RTF shape group, token by token through TokenizeRtf, until the group
 * that holds it closes. Control words and sn/sv property pairs write geometry, anchoring, line,
 * fill and text settings to the state at the entry depth, to cursor.FirstLevel, and to the
 * LayoutState.Shapes entry that ResolveShapeIndex or CurrentShape selects. Shape types 20, 1, 3
 * and 13 create a drawn shape through InsertPicture, type 202 or shptxt turns the level into a
 * text box read by ReadTextBox, and pict groups are read as a fill or an inline picture. On close
 * it inserts collected object data, restores bit 32768 of cursor.ShapeFlags, may copy the frame
 * back to the first level and restores CurrentShape. It returns 0 on close, a nonzero result from
 * ReadText, ReadPicture or ReadTextBox, or 1 if the tokens run out first.
 */
using System.Drawing;
using App.Rendering;

namespace App.TextLayout {

  internal partial class FieldParser : JkbwinuxfxxSKCnrRLW.SearchBase {

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    internal int ReadShape( RenderConstants.Cursor cursor ) {
      // result and text are shared by every sv handler, and any positive ReadText result ends the
      // whole shape with that value.
      int result;
      string text;
      // Stays 0 until a shapeType or pVerticies value is read, and shptxt can later change it to
      // 202. Most later properties check it to choose where they apply, so they only reach the
      // shape table or frame if shapeType came first.
      int shapeType = 0;
      // This is the line width written to a newly created shape's table entry, so a lineWidth
      // value only reaches it when it comes before shapeType.
      int lineWidth = 20;
      // The object fields below are gathered from objemb, objocx, objautlink, objupdate,
      // sscontent, ssicon and objdata, and they are used only when the group closes.
      byte[] objectData = null;
      int objectType = 0;
      int objectDataLength = 0;
      int objectDisplay = 0;
      bool objectUpdate = false;
      // sn sets this name and sp resets it, and each sv is matched against it, so an sv with no
      // name before it changes nothing.
      string propertyName = "";
      // Both flips are kept so that FlipLine always gets the pair, whichever of the two arrives
      // last.
      bool flipH = false;
      bool flipV = false;
      // True only after a type 20 shape is created, and it gates the FlipLine calls from the flip
      // properties.
      bool isLine = false;
      // Put back into LayoutState.CurrentShape on close unless a fillType of 3 was the last fill
      // setting.
      int previousShape = LayoutState.CurrentShape;
      // Starts at 1 and becomes 0 only when fFilled is 0, and it is copied along with each
      // fillColor, so fFilled must come before fillColor to matter.
      int filled = 1;
      // When fLine sets this false, later lineWidth values are skipped. Each shapeType value sets
      // it back to true.
      bool lineVisible = true;
      // Tells shptxt which search to use when it removes the line entry of a type 1 shape.
      bool shapeCreated = false;
      // AdjustImage runs for a watermark only if brightness differs from 0 or contrast differs
      // from 65536, so these starting values mean no adjustment.
      int brightness = 0;
      int contrast = 65536;
      // relLeft and relTop are kept so that relRight and relBottom can subtract them, and they
      // count as 0 when they are missing.
      int relLeft = 0;
      int relTop = 0;
      // fillType 3 sets hasFillType and fillBlip clears it. hasFillBlip forces the next pict to be
      // read even after a picture name has been registered.
      bool hasFillType = false;
      bool hasFillBlip = false;
      // Bit 32768 of cursor.ShapeFlags is changed by shape types 75, 201 and 202 and by shptxt. The entry
      // value is put back when the group closes.
      bool wasHidden = IsSet( cursor.ShapeFlags & 32768 );
      // Set once InsertPicture has made a table entry. From then on the shpleft, shpright, shptop
      // and shpbottom keywords also update LayoutState.Shapes.
      bool shapeApplied = false;
      // These record an explicit dxTextLeft or fFilled, so shptxt does not replace them with
      // text-box defaults.
      bool hasTextLeft = false;
      bool hasFilledProperty = false;
      // Filled by wzDescription and stored for LayoutState.CurrentObject on close, but only when
      // it is non-empty and that index is 0 or more.
      string description = "";
      // Both start at the entry depth. depth indexes this shape's own state for the whole call,
      // while cursor.Depth moves as inner groups open and close, and the shape ends once
      // cursor.Depth drops below startDepth.
      int startDepth = cursor.Depth;
      int depth = cursor.Depth;
      // Writes through states change cursor.States directly, because the array is shared, not
      // copied.
      RenderConstants.CharacterInfo[] states = cursor.States;
      // For a nested shape, shapeType and pVerticies values are skipped, bit 16384 is not set on
      // entry or by fill properties, and fillColor may also go to LayoutState fields.
      bool isNested = IsSet( states[ depth ].Flags & 65536 );
      bool isOwned = states[ depth ].IsOwned;
      // Bit 16384 lets pict groups be read and allows the frame to be copied back on close.
      // Creating a shape, registering a picture name or finishing a text box clears it.
      if ( !isNested ) {
        cursor.ShapeFlags |= 16384;
      }
      // Bit 4 here and bit 8 of cursor.PictureFlags are tested on close, in ResolveShapeIndex and for
      // watermarks. Clearing them first means only what this group sets counts.
      RenderConstants.ClearBits( ref cursor.FormatFlags, 4 );
      RenderConstants.ClearBits( ref cursor.PictureFlags, 8 );
      // The shpwr, shpwrk, shpz and alignment keywords also write to this level, so their values
      // stay on it even when the frame is not copied back on close.
      int firstLevel = cursor.FirstLevel;
      // Every level from FirstLevel up to the current depth gets default frame line and fill
      // values, except levels with bit 536870912 set. Those levels also skip posrelv and posrelh.
      for ( int level = firstLevel; level <= cursor.Depth; level++ ) {
        if ( IsSet( states[ level ].Flags & 536870912 ) ) {
          continue;
        }
        states[ level ].Frame.LineWidth = 0;
        states[ level ].Frame.LineColor = Color.Black;
        states[ level ].Frame.FillColor = Color.White;
        states[ level ].Frame.IyHMjDgGZ = 180;
      }
      // -1 means no picture name has been registered. After a pibName it holds the index from
      // RegisterPicture, and later pict groups are then skipped unless a fillBlip came first.
      int pictureIndex = -1;

      // Group starts need no handling, since cursor.Depth already follows nesting, and ends of
      // inner groups are passed over until the shape's own group closes.
      while ( TokenizeRtf( cursor ) ) {
        if ( cursor.IsGroupStart ) {
          continue;
        }
        if ( cursor.IsGroupEnd ) {
          if ( cursor.Depth >= startDepth ) {
            continue;
          }
          // When the enclosing level has bit 33554432 set, it takes on the shape level's frame
          // options.
          if ( IsSet( states[ cursor.Depth ].Flags & 33554432 ) ) {
            states[ cursor.Depth ].ShapeOptions |= states[ depth ].Frame.Options;
          }
          // Object data is inserted only when data exists, a picture index above 0 was registered,
          // the reported length is positive and an object type keyword was seen. A pictureIndex of
          // 0 therefore inserts nothing.
          if ( objectData != null && pictureIndex > 0 && objectDataLength > 0 && objectType != 0 ) {
            InsertObject( cursor, objectData, objectType, objectDataLength, objectDisplay, objectUpdate );
          }
          if ( wasHidden ) {
            cursor.ShapeFlags |= 32768;
          } else {
            RenderConstants.ClearBits( ref cursor.ShapeFlags, 32768 );
          }
          // Formatting is copied back to the first level only if bit 16384 survived the group and
          // bit 4 of FormatFlags was set inside it.
          if ( IsSet( cursor.ShapeFlags & 16384 ) && IsSet( cursor.FormatFlags & 4 ) ) {
            states[ firstLevel ].Frame = states[ depth ].Frame;
          }
          if ( LayoutState.CurrentObject >= 0 && description.Length > 0 ) {
            LayoutState.SetDescription( LayoutState.CurrentObject, false, ref description );
          }
          // After a fillType of 3 the current shape index set inside the group is kept. Otherwise
          // the index from entry is restored.
          if ( !hasFillType ) {
            LayoutState.CurrentShape = previousShape;
          }
          return 0;
        }
        // Plain text and other non-control tokens inside the shape group are ignored.
        if ( !cursor.IsControlWord ) {
          continue;
        }
        string keyword = cursor.Keyword;

        // Before a shape exists only the frame is changed. Afterwards Left and BaseLeft of the
        // table entry are both set to the same value.
        if ( CompareKeyword( keyword, "shpleft" ) == 0 ) {
          states[ depth ].Frame.Left = cursor.Parameter;
          if ( shapeApplied && LayoutState.CurrentShape > 0 ) {
            LayoutState.Shapes[ LayoutState.CurrentShape ].Left = LayoutState.Shapes[ LayoutState.CurrentShape ].BaseLeft = states[ depth ].Frame.Left;
          }
        } else if ( CompareKeyword( keyword, "shpright" ) == 0 ) {
          // Right and bottom are stored as sizes measured from left and top, so shpleft and shptop
          // must come first. For example, shpleft 100 and shpright 400 give Width 300.
          states[ depth ].Frame.Width = cursor.Parameter - states[ depth ].Frame.Left;
          if ( shapeApplied && LayoutState.CurrentShape > 0 ) {
            LayoutState.Shapes[ LayoutState.CurrentShape ].Width = states[ depth ].Frame.Width;
          }
        } else if ( CompareKeyword( keyword, "shptop" ) == 0 ) {
          states[ depth ].Frame.Top = cursor.Parameter;
          if ( shapeApplied && LayoutState.CurrentShape > 0 ) {
            LayoutState.Shapes[ LayoutState.CurrentShape ].Top = states[ depth ].Frame.Top;
          }
        } else if ( CompareKeyword( keyword, "shpbottom" ) == 0 ) {
          // Like shpright, the height is measured from the frame's current Top, so shptop must
          // come first.
          states[ depth ].Frame.Height = cursor.Parameter - states[ depth ].Frame.Top;
          if ( shapeApplied && LayoutState.CurrentShape > 0 ) {
            LayoutState.Shapes[ LayoutState.CurrentShape ].Height = states[ depth ].Frame.Height;
          }
        } else if ( CompareKeyword( keyword, "shpbxpage" ) == 0 ) {
          // The anchoring keywords only add bits to the frame options. A shape created later
          // copies these bits into ShapeOptions.
          states[ depth ].Frame.Options |= 1;
        } else if ( CompareKeyword( keyword, "shpbxcolumn" ) == 0 ) {
          states[ depth ].Frame.Options |= 1073741824;
        } else if ( CompareKeyword( keyword, "shpbypage" ) == 0 ) {
          states[ depth ].Frame.Options |= 32;
        } else if ( CompareKeyword( keyword, "shpbymargin" ) == 0 ) {
          states[ depth ].Frame.Options |= 64;
        } else if ( CompareKeyword( keyword, "shpbxignore" ) == 0 ) {
          // Clears the bit that shpbxpage sets before adding the ignore bits.
          RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 1 );
          states[ depth ].Frame.Options |= 1074266112;
        } else if ( CompareKeyword( keyword, "shpbyignore" ) == 0 ) {
          // 268435552 is 268435456 + 64 + 32, the same three vertical relation bits that posrelv
          // sets and clears.
          RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 268435552 );
          states[ depth ].Frame.Options |= 1048576;
        } else if ( CompareKeyword( keyword, "shpwr" ) == 0 ) {
          states[ depth ].Frame.Wrap = states[ firstLevel ].Frame.Wrap = cursor.Parameter;
        } else if ( CompareKeyword( keyword, "shpwrk" ) == 0 ) {
          states[ depth ].Frame.WrapSide = states[ firstLevel ].Frame.WrapSide = cursor.Parameter;
        } else if ( CompareKeyword( keyword, "shpz" ) == 0 ) {
          states[ depth ].Frame.ZOrder = states[ firstLevel ].Frame.ZOrder = cursor.Parameter;
        } else if ( CompareKeyword( keyword, "ssshpalignleft" ) == 0 ) {
          states[ depth ].Frame.Alignment = states[ firstLevel ].Frame.Alignment = 1024;
        } else if ( CompareKeyword( keyword, "ssshpalignright" ) == 0 ) {
          states[ depth ].Frame.Alignment = states[ firstLevel ].Frame.Alignment = 2;
        } else if ( CompareKeyword( keyword, "shpfblwtxt" ) == 0 ) {
          // This bit is the same one fBehindDocument uses, so whichever of the two comes last
          // decides it. A zero parameter leaves it cleared.
          RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 134217728 );
          if ( IsSet( cursor.Parameter ) ) {
            states[ depth ].Frame.Options |= 134217728;
          }
        } else if ( CompareKeyword( keyword, "sp" ) == 0 ) {
          propertyName = "";
        } else if ( CompareKeyword( keyword, "sn" ) == 0 ) {
          ReadText( cursor, out propertyName );
        } else if ( CompareKeyword( keyword, "sv" ) == 0 ) {
          if ( CompareKeyword( propertyName, "shapeType" ) == 0 || CompareKeyword( propertyName, "pVerticies" ) == 0 ) {
            // Nested shapes take no shape type from these properties, so the loop moves on without
            // reading the value here.
            if ( isNested ) {
              continue;
            }
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            shapeType = 0;
            if ( CompareKeyword( propertyName, "pVerticies" ) == 0 ) {
              // For example, "8;2;(100,50),(400,250)" splits into 8, 2, 100, 50, 400, 250. Path
              // kind 2 gives type 20, and because the count is 8 the frame moves by 100 and 50 and
              // gets Width 300 and Height 200. Path kind 4 gives type 1, and any other kind gives
              // 0.
              string[] parts = text.Split( new char[] { ';', '(', ')', ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries );
              if ( parts.Length >= 2 ) {
                int vertexCount = ParseInt( parts[ 0 ] );
                int pathKind = ParseInt( parts[ 1 ] );
                if ( pathKind == 2 ) {
                  shapeType = 20;
                } else if ( pathKind == 4 ) {
                  shapeType = 1;
                }
                if ( shapeType == 20 && vertexCount == 8 && parts.Length >= 6 ) {
                  int x1 = ParseInt( parts[ 2 ] );
                  int y1 = ParseInt( parts[ 3 ] );
                  int x2 = ParseInt( parts[ 4 ] );
                  int y2 = ParseInt( parts[ 5 ] );
                  states[ depth ].Frame.Left += x1;
                  states[ depth ].Frame.Top += y1;
                  states[ depth ].Frame.Width = x2 - x1;
                  states[ depth ].Frame.Height = y2 - y1;
                }
              }
            } else {
              // Values 32 and 120 are folded into types 20 and 3, so every later check treats them
              // the same way.
              shapeType = ParseInt( text );
              if ( shapeType == 32 ) {
                shapeType = 20;
              } else if ( shapeType == 120 ) {
                shapeType = 3;
              }
            }
            states[ depth ].Frame.ShapeType = shapeType;
            // Types 75 and 201 create no shape but clear bit 32768. The close step puts back the
            // value from entry.
            if ( shapeType == 75 || shapeType == 201 ) {
              RenderConstants.ClearBits( ref cursor.ShapeFlags, 32768 );
            }
            // Types 20, 1, 3 and 13 become drawn shapes. isLine is true only for 20, which gets
            // option bit 256, and the others get 512.
            if ( shapeType == 20 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) {
              int savedDepth = cursor.Depth;
              isLine = shapeType == 20;
              states[ depth ].Frame.Options |= isLine ? 256 : 512;
              // Flags are copied into ShapeOptions before more bits are added below, so that copy
              // excludes 1024.
              states[ depth ].ShapeOptions |= states[ depth ].Frame.Options;
              states[ depth ].Flags |= 8388608;
              states[ depth ].ShapeLevel = depth;
              states[ depth ].Frame.LineWidth = 15;
              states[ depth ].Frame.Options |= 1024;
              // Both buffer fields are set to 11 before the buffer is passed to InsertPicture.
              RenderConstants.InputBuffer buffer = default( RenderConstants.InputBuffer );
              buffer.vr1h01fwI = buffer.O7ORgcBiD = 11;
              shapeCreated = true;
              states[ depth ].ShapeFlags |= 1;
              // The shape table is written below at whatever index LayoutState.CurrentShape holds
              // after InsertPicture.
              LayoutState.CurrentShape = states[ depth ].ShapeIndex;
              // InsertPicture works at the cursor depth, so the depth is moved to this shape's
              // level and put back straight after.
              cursor.Depth = depth;
              InsertPicture( 6, ref cursor.States[ cursor.Depth ], null, buffer, RenderConstants.DefaultContext );
              cursor.Depth = savedDepth;
              shapeApplied = true;
              // The colors come from the frame, which holds the reset defaults unless a fillColor
              // or lineColor already applied to it. lineWidth is the local value, 20 unless a
              // lineWidth value came earlier.
              LayoutState.Shapes[ LayoutState.CurrentShape ].LineColor = states[ depth ].Frame.LineColor;
              LayoutState.Shapes[ LayoutState.CurrentShape ].FillColor = states[ depth ].Frame.FillColor;
              LayoutState.Shapes[ LayoutState.CurrentShape ].LineWidth = lineWidth;
              LayoutState.Shapes[ LayoutState.CurrentShape ].Flags |= 1024;
              // Flips that arrived before shapeType are applied here, because the flip handlers
              // call FlipLine only once isLine is true.
              if ( isLine ) {
                FlipLine( cursor, flipH, flipV );
              }
              // 49152 is 32768 + 16384. Clearing 16384 makes later pict groups be skipped and
              // stops the frame being copied back on close.
              RenderConstants.ClearBits( ref cursor.ShapeFlags, 49152 );
            } else if ( shapeType == 202 && IsClear( states[ depth ].Flags & 128 ) ) {
              bool standalone = true;
              if ( isOwned ) {
                if ( LayoutState.cph >= 2 ) {
                  standalone = false;
                } else {
                  int lineCursor = LayoutState.LineCount;
                  while ( lineCursor > 0 && !IsSet( LayoutState.Lines[ lineCursor - 1 ].Flags & 3 ) ) {
                    lineCursor--;
                  }
                  if ( lineCursor > 0 && ( LayoutState.Lines[ lineCursor - 1 ].Width != 0 || LayoutState.Lines[ lineCursor - 1 ].Shape != 0 ) ) {
                    standalone = false;
                  }
                }
              }
              if ( standalone ) {
                states[ depth ].ShapeOptions |= 130;
                // The anchoring flags are copied before the next line replaces Options with
                // 1024.
                states[ depth ].ShapeOptions |= states[ depth ].Frame.Options;
                states[ depth ].Flags |= 8388608;
                states[ depth ].ShapeLevel = depth;
                states[ depth ].Frame.Options = 1024;
                states[ depth ].Frame.LineWidth = 15;
                states[ depth ].TextLeft = 80;
                states[ depth ].Frame.FillColor = RenderConstants.DefaultTextBoxFill;
                states[ depth ].Frame.Filled = 1;
                cursor.ShapeFlags |= 32768;
                cursor.ShapeFlags |= 64;
              } else {
                // When a 202 is refused here, shapeType becomes 0, so later line and fill
                // properties do not treat the level as a text box.
                shapeType = 0;
              }
            } else if ( shapeType != 75 && shapeType != 201 ) {
              shapeType = 0;
            }
            lineVisible = true;
          } else if ( CompareKeyword( propertyName, "relLeft" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            relLeft = ParseInt( text );
            // This sets an unscaled left edge. A later relRight recomputes Left with ConvertUnits.
            states[ depth ].Frame.Left = states[ depth ].Group.Left + relLeft;
          } else if ( CompareKeyword( propertyName, "relRight" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // For example, relLeft 200 and relRight 700 pass a width of 500 to ConvertUnits with
            // Width and UnitWidth. If relLeft never came, it counts as 0.
            int width = ParseInt( text ) - relLeft;
            int scaleDenominator = states[ depth ].Group.UnitWidth;
            int scaleNumerator = states[ depth ].Group.Width;
            // The left edge is measured from Group.OriginX before scaling, so relLeft is relative
            // to the group's coordinate origin.
            states[ depth ].Frame.Left = states[ depth ].Group.Left + ConvertUnits( relLeft - states[ depth ].Group.OriginX, scaleNumerator, scaleDenominator );
            states[ depth ].Frame.Width = ConvertUnits( width, scaleNumerator, scaleDenominator );
          } else if ( CompareKeyword( propertyName, "relTop" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            relTop = ParseInt( text );
            states[ depth ].Frame.Top = states[ depth ].Group.Top + relTop;
          } else if ( CompareKeyword( propertyName, "relBottom" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // This matches relRight on the vertical axis, using relTop and the Height /
            // UnitHeight pair.
            int height = ParseInt( text ) - relTop;
            int scaleDenominator = states[ depth ].Group.UnitHeight;
            int scaleNumerator = states[ depth ].Group.Height;
            states[ depth ].Frame.Top = states[ depth ].Group.Top + ConvertUnits( relTop - states[ depth ].Group.OriginY, scaleNumerator, scaleDenominator );
            states[ depth ].Frame.Height = ConvertUnits( height, scaleNumerator, scaleDenominator );
          } else if ( CompareKeyword( propertyName, "posh" ) == 0 ) {
            // The index is resolved before the value is read. Position 1 moves the left edge to 0,
            // positions 2 and 3 set bits 8 and 4, and any other value leaves both the table and
            // the frame unchanged.
            int shapeIndex = ResolveShapeIndex( cursor );
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int position = ParseInt( text );
            if ( shapeIndex > 0 ) {
              if ( position == 1 ) {
                LayoutState.Shapes[ shapeIndex ].Left = LayoutState.Shapes[ shapeIndex ].BaseLeft = 0;
              } else if ( position == 2 ) {
                LayoutState.Shapes[ shapeIndex ].Flags |= 8;
              } else if ( position == 3 ) {
                LayoutState.Shapes[ shapeIndex ].Flags |= 4;
              }
            }
            if ( position == 1 ) {
              states[ depth ].Frame.Left = 0;
            } else if ( position == 2 ) {
              states[ depth ].Frame.Options |= 8;
            } else if ( position == 3 ) {
              states[ depth ].Frame.Options |= 4;
            }
          } else if ( CompareKeyword( propertyName, "posrelv" ) == 0 ) {
            // Relation 0 sets 64, 1 sets 32 and 3 sets 268435456, on both the table entry and the
            // frame. Relation 2 or any other value only clears the three bits.
            if ( IsClear( states[ depth ].Flags & 536870912 ) ) {
              result = ReadText( cursor, out text );
              if ( result > 0 ) {
                return result;
              }
              int relation = ParseInt( text );
              int shapeIndex = ResolveShapeIndex( cursor );
              if ( shapeIndex > 0 ) {
                RenderConstants.ClearBits( ref LayoutState.Shapes[ shapeIndex ].Flags, 268435552 );
                switch ( relation ) {
                  case 3:
                    LayoutState.Shapes[ shapeIndex ].Flags |= 268435456;
                    break;
                  case 1:
                    LayoutState.Shapes[ shapeIndex ].Flags |= 32;
                    break;
                  case 0:
                    LayoutState.Shapes[ shapeIndex ].Flags |= 64;
                    break;
                }
              }
              RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 268435552 );
              if ( relation == 0 ) {
                states[ depth ].Frame.Options |= 64;
              } else if ( relation == 1 ) {
                states[ depth ].Frame.Options |= 32;
              } else if ( relation == 3 ) {
                states[ depth ].Frame.Options |= 268435456;
              }
            }
          } else if ( CompareKeyword( propertyName, "posrelh" ) == 0 ) {
            if ( IsClear( states[ depth ].Flags & 536870912 ) ) {
              result = ReadText( cursor, out text );
              if ( result > 0 ) {
                return result;
              }
              // 1610612737 is 1073741824 + 536870912 + 1, the three horizontal relation bits.
              // Relation 1 also moves the shape's left edge back by TwipsToHorizontalUnits of
              // cursor.Group.Height.
              int relation = ParseInt( text );
              int shapeIndex = ResolveShapeIndex( cursor );
              // Relation 0 or any value not listed only clears the three bits.
              if ( shapeIndex > 0 ) {
                RenderConstants.ClearBits( ref LayoutState.Shapes[ shapeIndex ].Flags, 1610612737 );
                switch ( relation ) {
                  case 1:
                    LayoutState.Shapes[ shapeIndex ].Left = LayoutState.Shapes[ shapeIndex ].BaseLeft - (int)TwipsToHorizontalUnits( cursor.Group.Height );
                    LayoutState.Shapes[ shapeIndex ].Flags |= 1;
                    break;
                  case 2:
                    LayoutState.Shapes[ shapeIndex ].Flags |= 1073741824;
                    break;
                  case 3:
                    LayoutState.Shapes[ shapeIndex ].Flags |= 536870912;
                    break;
                }
              }
              RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 1610612737 );
              if ( relation == 1 ) {
                states[ depth ].Frame.Options |= 1;
              } else if ( relation == 2 ) {
                states[ depth ].Frame.Options |= 1073741824;
              } else if ( relation == 3 ) {
                states[ depth ].Frame.Options |= 536870912;
              }
            }
          } else if ( CompareKeyword( propertyName, "fLayoutInCell" ) == 0 ) {
            // Only a value of exactly 1 sets bit 16777216. Any other value clears it on both the
            // table entry and the frame.
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int layoutInCell = ParseInt( text );
            int shapeIndex = ResolveShapeIndex( cursor );
            if ( shapeIndex > 0 ) {
              RenderConstants.ClearBits( ref LayoutState.Shapes[ shapeIndex ].Flags, 16777216 );
              if ( layoutInCell == 1 ) {
                LayoutState.Shapes[ shapeIndex ].Flags |= 16777216;
              }
            }
            RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 16777216 );
            if ( layoutInCell == 1 ) {
              states[ depth ].Frame.Options |= 16777216;
            }
          } else if ( CompareKeyword( propertyName, "lineWidth" ) == 0 ) {
            // While fLine has turned the line off, the value is not read here and the loop goes on
            // to the next token.
            int shapeIndex = ResolveShapeIndex( cursor );
            if ( !lineVisible ) {
              continue;
            }
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The value is converted with EmuToTwips before it is stored. Only types 20 and 1
            // update the table entry.
            lineWidth = EmuToTwips( ParseInt( text ) );
            if ( ( shapeType == 20 || shapeType == 1 ) && shapeIndex > 0 ) {
              LayoutState.Shapes[ shapeIndex ].LineWidth = lineWidth;
              LayoutState.Shapes[ shapeIndex ].Flags |= 1024;
            }
            // For these types Options is replaced with 1024 rather than OR'd, which drops any
            // anchoring bits on this level.
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].Frame.LineWidth = lineWidth;
              states[ depth ].Frame.Options = 1024;
            }
          } else if ( CompareKeyword( propertyName, "fLine" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Any nonzero value counts as visible. It also decides whether later lineWidth values
            // are used.
            lineVisible = IsSet( ParseInt( text ) );
            // For types 202, 1 and 75, a visible line gets width 20 when none is set and replaces
            // the frame options with 1024. A hidden line clears bit 1024 on the frame and the
            // table entry.
            if ( shapeType == 202 || shapeType == 1 || shapeType == 75 ) {
              if ( lineVisible ) {
                if ( states[ depth ].Frame.LineWidth == 0 ) {
                  states[ depth ].Frame.LineWidth = 20;
                }
                states[ depth ].Frame.Options = 1024;
                if ( shapeIndex > 0 ) {
                  LayoutState.Shapes[ shapeIndex ].Flags |= 1024;
                  if ( LayoutState.Shapes[ shapeIndex ].LineWidth == 0 ) {
                    LayoutState.Shapes[ shapeIndex ].LineWidth = 20;
                  }
                }
              } else {
                RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 1024 );
                if ( shapeIndex > 0 ) {
                  RenderConstants.ClearBits( ref LayoutState.Shapes[ shapeIndex ].Flags, 1024 );
                }
              }
            } else if ( shapeType == 20 && !lineVisible ) {
              if ( shapeIndex > 0 ) {
                LayoutState.Shapes[ shapeIndex ].Flags |= 262144;
              }
            }
          } else if ( CompareKeyword( propertyName, "lineDashing" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only a dashing value of 6 does anything. 3072 is 2048 + 1024, so the line bit stays
            // set.
            if ( ParseInt( text ) != 6 ) {
              continue;
            }
            if ( ( shapeType == 20 || shapeType == 1 ) && shapeIndex > 0 ) {
              LayoutState.Shapes[ shapeIndex ].Flags |= 3072;
            }
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].Frame.Options = 3072;
            }
          } else if ( CompareKeyword( propertyName, "fillBlip" ) == 0 ) {
            // Every level from the shape level to the current depth is marked with fill bit
            // 8388608. Bit 16384 is set again so the next pict is read as the fill.
            for ( int level = depth; level <= cursor.Depth; level++ ) {
              states[ level ].Frame.Options |= 8388608;
            }
            if ( !isNested ) {
              cursor.ShapeFlags |= 16384;
            }
            // Clearing hasFillType means the shape index from entry is restored on close, even if
            // fillType 3 came earlier.
            hasFillType = false;
            hasFillBlip = true;
          } else if ( CompareKeyword( propertyName, "fillType" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only fillType 3 marks the levels as filled by a picture, and it then keeps the
            // current shape index after the group closes.
            if ( ParseInt( text ) != 3 ) {
              continue;
            }
            for ( int level = depth; level <= cursor.Depth; level++ ) {
              states[ level ].Frame.Options |= 8388608;
            }
            if ( !isNested ) {
              cursor.ShapeFlags |= 16384;
            }
            hasFillType = true;
          } else if ( CompareKeyword( propertyName, "pibName" ) == 0 ) {
            string pictureName;
            // Bit 8192 stays set only while the name text is read, and it is cleared again
            // straight after.
            cursor.ShapeFlags |= 8192;
            result = ReadText( cursor, out pictureName );
            if ( result > 0 ) {
              return result;
            }
            RenderConstants.ClearBits( ref cursor.ShapeFlags, 8192 );
            GetPictureFileName( pictureName, out text );
            FindPictureName( text );
            // The first name registers a picture through RegisterPicture. Later names are passed to
            // LayoutState.SetPictureName for the same index.
            if ( pictureIndex >= 0 ) {
              LayoutState.SetPictureName( pictureIndex, false, ref text );
            } else {
              pictureIndex = RegisterPicture( cursor, text );
            }
            // Once a picture index exists, bit 16384 is cleared, so later pict groups are skipped
            // and the frame is not copied back on close.
            if ( pictureIndex >= 0 ) {
              RenderConstants.ClearBits( ref cursor.ShapeFlags, 16384 );
            }
          } else if ( CompareKeyword( propertyName, "pibFlags" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The value is compared as a string, so only "10" or "14" exactly keep the picture
            // name. Any other value gives the registered picture an empty name.
            if ( pictureIndex >= 0 && text != "10" && text != "14" ) {
              string emptyName = "";
              LayoutState.SetPictureName( pictureIndex, false, ref emptyName );
            }
          } else if ( CompareKeyword( propertyName, "fillColor" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            Color fillColor = ColorFromRtf( ParseInt( text ) );
            // For a nested shape with cph below 2 and bit 131072 of cqa clear, the color also goes
            // to one of two LayoutState fields, chosen by bit 16384 of hRuJEMLrfN.
            if ( isNested && LayoutState.cph < 2 && IsClear( LayoutState.cqa & 131072 ) ) {
              if ( IsSet( LayoutState.hRuJEMLrfN & 16384 ) ) {
                LayoutState.X23cQoCmPP = fillColor;
              } else {
                LayoutState.vHtQEwDe3v = fillColor;
              }
            }
            // Drawn shapes get the color and the current filled value in the table. Types 202, 1,
            // 3 and 13 also get them on the frame.
            if ( ( shapeType == 20 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) && LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].FillColor = fillColor;
              LayoutState.Shapes[ LayoutState.CurrentShape ].Filled = filled;
            }
            if ( shapeType == 202 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) {
              states[ depth ].Frame.FillColor = fillColor;
              states[ depth ].Frame.Filled = filled;
            }
          } else if ( CompareKeyword( propertyName, "fFilled" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only a value of 0 changes the fill. Any fFilled still stops shptxt from applying its
            // default fill.
            if ( ParseInt( text ) == 0 ) {
              filled = states[ depth ].Frame.Filled = 0;
            }
            hasFilledProperty = true;
          } else if ( CompareKeyword( propertyName, "lineColor" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            Color lineColor = ColorFromRtf( ParseInt( text ) );
            // Line colors reach the table only for types 20 and 1, and the frame only for types
            // 202 and 1.
            if ( ( shapeType == 20 || shapeType == 1 ) && LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].LineColor = lineColor;
            }
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].Frame.LineColor = lineColor;
            }
          } else if ( CompareKeyword( propertyName, "adjustValue" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int adjustValue = ParseInt( text );
            // Both adjust values are written to the current table entry whatever the shape type,
            // but only when that index is positive.
            if ( LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].AdjustValue = adjustValue;
            }
          } else if ( CompareKeyword( propertyName, "adjust2Value" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int adjustValue = ParseInt( text );
            if ( LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].Adjust2Value = adjustValue;
            }
          } else if ( CompareKeyword( propertyName, "lineEndArrowhead" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Arrowheads apply only to type 20 lines. The end sets bit 1 and the start sets bit 2,
            // so both together give 3.
            if ( ParseInt( text ) != 0 && shapeType == 20 && LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].Arrowheads |= 1;
            }
          } else if ( CompareKeyword( propertyName, "lineStartArrowhead" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            if ( ParseInt( text ) != 0 && shapeType == 20 && LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].Arrowheads |= 2;
            }
          } else if ( CompareKeyword( propertyName, "txflTextFlow" ) == 0 ) {
            int textRotation = 0;
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Flows 1 and 3 give 270, 2 gives 90, and any other value gives 0. The result goes to
            // every level from cursor.FirstLevel.
            switch ( ParseInt( text ) ) {
              case 1:
              case 3:
                textRotation = 270;
                break;
              case 2:
                textRotation = 90;
                break;
            }
            for ( int level = cursor.FirstLevel; level <= cursor.Depth; level++ ) {
              states[ level ].TextRotation = textRotation;
            }
          } else if ( CompareKeyword( propertyName, "fBehindDocument" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // This is the same frame bit as shpfblwtxt, set only when the value is nonzero.
            RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 134217728 );
            if ( IsSet( ParseInt( text ) ) ) {
              states[ depth ].Frame.Options |= 134217728;
            }
          } else if ( CompareKeyword( propertyName, "dxTextLeft" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The margin is converted with EmuToTwips, and hasTextLeft stops shptxt from replacing
            // it with 80.
            states[ depth ].TextLeft = EmuToTwips( ParseInt( text ) );
            hasTextLeft = true;
          } else if ( CompareKeyword( propertyName, "fFlipH" ) == 0 || CompareKeyword( propertyName, "fRelFlipH" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The relative forms are treated the same as the plain ones. Once a line exists, each
            // flip that is set calls FlipLine again with both current flags.
            flipH = IsSet( ParseInt( text ) );
            if ( isLine && flipH ) {
              FlipLine( cursor, flipH, flipV );
            }
          } else if ( CompareKeyword( propertyName, "fFlipV" ) == 0 || CompareKeyword( propertyName, "fRelFlipV" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            flipV = IsSet( ParseInt( text ) );
            if ( isLine && flipV ) {
              FlipLine( cursor, flipH, flipV );
            }
          } else if ( CompareKeyword( propertyName, "wzName" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The watermark is recognised only when bit 8 of cursor.PictureFlags is set and PictureShape is
            // positive. Brightness and contrast must come before this name to take effect.
            if ( CompareKeyword( text, "WordPictureWatermark3" ) == 0 && IsSet( cursor.PictureFlags & 8 ) && cursor.PictureShape > 0 ) {
              // The watermark tile is set up only when cph is below 2, but EditLine is still
              // called with cursor.ObjectLine and cursor.ObjectColumn in both cases.
              if ( LayoutState.cph < 2 ) {
                LayoutState.WatermarkShape = cursor.PictureShape;
                LayoutState.Shapes[ cursor.PictureShape ].Flags |= 4194304;
                int watermarkTile = LayoutState.Shapes[ LayoutState.WatermarkShape ].Tile;
                if ( brightness != 0 || contrast != 65536 ) {
                  AdjustImage( watermarkTile, brightness, contrast );
                  LayoutState.WatermarkAdjusted = true;
                } else {
                  // When no adjustment is asked for, any earlier adjusted image is disposed and
                  // dropped before the tile is resized.
                  if ( LayoutState.AdjustedImage != null ) {
                    LayoutState.AdjustedImage.Dispose();
                  }
                  LayoutState.AdjustedImage = null;
                }
                // The tile size comes from the tile's pixel dimensions, converted to horizontal
                // and vertical units.
                SetTileSize( watermarkTile, PixelsToHorizontalUnits( LayoutState.Tiles[ watermarkTile ].PixelWidth ), PixelsToVerticalUnits( LayoutState.Tiles[ watermarkTile ].PixelHeight ), true );
                ApplyAdjustedImage( watermarkTile );
              }
              EditLine( cursor.ObjectLine, cursor.ObjectColumn, 1, 'D' );
            }
          } else if ( CompareKeyword( propertyName, "pictureBrightness" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Brightness and contrast are only stored here and take effect at a later wzName.
            brightness = ParseInt( text );
          } else if ( CompareKeyword( propertyName, "pictureContrast" ) == 0 ) {
            result = ReadText( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            contrast = ParseInt( text );
          } else if ( CompareKeyword( propertyName, "wzDescription" ) == 0 ) {
            result = ReadText( cursor, out description );
            if ( result > 0 ) {
              return result;
            }
          }
        } else if ( CompareKeyword( keyword, "pict" ) == 0 ) {
          // After a fillBlip the registered picture index is hidden for this one pict, so the fill
          // picture is read, and it is put back afterwards.
          int savedPictureIndex = pictureIndex;
          if ( hasFillBlip ) {
            pictureIndex = -1;
          }
          // The picture is skipped if a picture name is already registered or if bit 16384 is
          // clear.
          if ( pictureIndex >= 0 || IsClear( cursor.ShapeFlags & 16384 ) ) {
            SkipGroup( cursor );
            continue;
          }
          // Any nonzero result from ReadPicture ends the shape with that value.
          result = ReadPicture( cursor );
          if ( IsSet( result ) ) {
            return result;
          }
          // A fill picture's TileIndex is copied up to the shape's levels and, for types 20 and 1,
          // into the shape table.
          if ( IsSet( states[ cursor.Depth ].Frame.Options & 8388608 ) && states[ cursor.Depth ].Frame.TileIndex > 0 ) {
            // Levels from the shape level up to, but not including, the current depth take the
            // fill tile. The table entry then takes it from states[depth].
            for ( int level = depth; level < cursor.Depth; level++ ) {
              states[ level ].Frame.TileIndex = states[ cursor.Depth ].Frame.TileIndex;
            }
            if ( ( shapeType == 20 || shapeType == 1 ) && LayoutState.CurrentShape > 0 ) {
              LayoutState.Shapes[ LayoutState.CurrentShape ].Flags |= 8388608;
              LayoutState.Shapes[ LayoutState.CurrentShape ].FillTile = states[ depth ].Frame.TileIndex;
            }
          } else if ( IsClear( cursor.ShapeFlags & 16384 ) && IsSet( cursor.ShapeFlags & 32768 ) && !isNested ) {
            // Otherwise one LayoutState.ObjectChar character is appended and TextLength counts it.
            cursor.TextBuffer = string.Concat( cursor.TextBuffer, new string( LayoutState.ObjectChar, 1 ) );
            cursor.TextLength++;
            FlushText( cursor );
          }
          if ( hasFillBlip ) {
            pictureIndex = savedPictureIndex;
          }
          // Only the pict that comes right after a fillBlip is forced, because the flag is cleared
          // after every pict.
          hasFillBlip = false;
        } else if ( CompareKeyword( keyword, "objemb" ) == 0 ) {
          // The last object type keyword wins, and objdata supplies the bytes used on close.
          objectType = 1;
        } else if ( CompareKeyword( keyword, "objocx" ) == 0 ) {
          objectType = 5;
        } else if ( CompareKeyword( keyword, "objautlink" ) == 0 ) {
          objectType = 2;
        } else if ( CompareKeyword( keyword, "objupdate" ) == 0 ) {
          objectUpdate = true;
        } else if ( CompareKeyword( keyword, "sscontent" ) == 0 ) {
          objectDisplay = 1;
        } else if ( CompareKeyword( keyword, "ssicon" ) == 0 ) {
          objectDisplay = 2;
        } else if ( CompareKeyword( keyword, "objdata" ) == 0 ) {
          // ReadObjectData returns the data and reports its length, and both are checked on close.
          objectData = ReadObjectData( cursor, out objectDataLength );
        } else if ( CompareKeyword( keyword, "shp" ) == 0 ) {
          // Inner shapes and groups are passed to SkipGroup and not read here.
          SkipGroup( cursor );
        } else if ( CompareKeyword( keyword, "shpgrp" ) == 0 ) {
          // Inner shape groups are skipped whole.
          SkipGroup( cursor );
        } else if ( CompareKeyword( keyword, "shptxt" ) == 0 ) {
          // For a type 20 line with a table entry, the text group is not read as a text box. Bit
          // 16384 is set and its tokens go through this loop.
          if ( LayoutState.CurrentShape > 0 && shapeType == 20 ) {
            cursor.ShapeFlags |= 16384;
            continue;
          }
          // A type 1 shape that gets text has its line entry removed and becomes a text box of
          // type 202.
          if ( shapeType == 1 && LayoutState.LineCount > 0 ) {
            int lineIndex;
            if ( shapeCreated ) {
              // The matching line is the latest one with ObjectCount 1 whose first tile has bit 128 set
              // and refers to the current shape.
              for ( lineIndex = LayoutState.LineCount - 1; lineIndex >= 0; lineIndex-- ) {
                if ( LayoutState.Lines[ lineIndex ].ObjectCount != 1 ) {
                  continue;
                }
                // The first tile of the line is checked for bit 128 and for the current shape
                // before the line is edited and the tile freed.
                int tileIndex = GetLineTiles( lineIndex )[ 0 ];
                GetLineText( lineIndex );
                if ( IsSet( LayoutState.Tiles[ tileIndex ].Flags & 128 ) && LayoutState.Tiles[ tileIndex ].Shape == LayoutState.CurrentShape ) {
                  EditLine( lineIndex, 0, 1, 'D' );
                  FreeTile( tileIndex );
                  LayoutState.Shapes[ LayoutState.CurrentShape ].InUse = false;
                  LayoutState.CurrentShape = 0;
                  break;
                }
              }
            } else {
              // Without a created shape, the entry is found by matching Shape against the
              // shape index. lineIndex is -1 if none matches.
              for ( lineIndex = LayoutState.LineCount - 1; lineIndex >= 0; lineIndex-- ) {
                if ( LayoutState.Lines[ lineIndex ].Shape == LayoutState.CurrentShape ) {
                  break;
                }
              }
              // A match on Shape 0 is ignored, so nothing is removed when CurrentShape is 0.
              if ( lineIndex >= 0 && LayoutState.Lines[ lineIndex ].Shape > 0 ) {
                EditLine( lineIndex, 0, 1, 'D' );
                LayoutState.Shapes[ LayoutState.CurrentShape ].InUse = false;
                LayoutState.Lines[ lineIndex ].Shape = LayoutState.CurrentShape = 0;
              }
            }
            // The conversion happens even when no matching line was found. It undoes the bits that
            // creation set, 512 and ShapeFlags bit 1, before applying the same text-box options as
            // a standalone 202.
            states[ depth ].Frame.ShapeType = shapeType = 202;
            RenderConstants.ClearBits( ref states[ depth ].ShapeOptions, 512 );
            RenderConstants.ClearBits( ref states[ depth ].Frame.Options, 512 );
            RenderConstants.ClearBits( ref states[ depth ].ShapeFlags, 1 );
            states[ depth ].ShapeOptions |= 130;
            states[ depth ].ShapeOptions |= states[ depth ].Frame.Options;
            states[ depth ].Flags |= 8388608;
            states[ depth ].ShapeLevel = depth;
            // Defaults are used only where dxTextLeft or fFilled did not set a value.
            if ( !hasTextLeft ) {
              states[ depth ].TextLeft = 80;
            }
            if ( !hasFilledProperty ) {
              states[ depth ].Frame.FillColor = RenderConstants.DefaultTextBoxFill;
              states[ depth ].Frame.Filled = 1;
            }
            // The tokenizer has already opened deeper levels, so these get the shape level's
            // frame, options and flags and the text box starts from the same state.
            for ( int level = depth + 1; level <= cursor.Depth; level++ ) {
              states[ level ].Frame = states[ depth ].Frame;
              states[ level ].ShapeOptions = states[ depth ].ShapeOptions;
              states[ level ].Flags = states[ depth ].Flags;
              states[ level ].ShapeFlags = states[ depth ].ShapeFlags;
              states[ level ].ShapeLevel = states[ depth ].ShapeLevel;
              states[ level ].TextLeft = states[ depth ].TextLeft;
              states[ level ].Frame.FillColor = states[ depth ].Frame.FillColor;
              states[ level ].Frame.Filled = states[ depth ].Frame.Filled;
            }
            cursor.ShapeFlags |= 32768;
            cursor.ShapeFlags |= 64;
            cursor.ShapeFlags |= 16384;
          }
          // The text box is read only when width or height is at least 40. For example, Width 30
          // and Height 20 cause the group to be skipped.
          if ( shapeType == 202 ) {
            if ( states[ depth ].Frame.Width >= 40 || states[ depth ].Frame.Height >= 40 ) {
              // ReadTextBox gets the level and shape index through the cursor, so both are set
              // before the call.
              cursor.TextBoxLevel = depth;
              cursor.TextBoxShape = states[ depth ].ShapeIndex;
              int textResult = ReadTextBox( cursor );
              if ( textResult != 0 ) {
                return textResult;
              }
            } else {
              SkipGroup( cursor );
            }
            // Clearing bit 16384 after the text box stops later pict groups and stops the frame
            // being copied back on close.
            RenderConstants.ClearBits( ref cursor.ShapeFlags, 16384 );
          }
        }
      }
      // This is reached only when TokenizeRtf stops before the shape group closes.
      return 1;
    }

    /// <summary>
    /// Uses cursor.PictureShape when bit 8 of cursor.PictureFlags is set and it is positive. Otherwise it uses
    /// the current shape index. Callers treat 0 as having no entry.
    /// </summary>
    private int ResolveShapeIndex( RenderConstants.Cursor cursor ) {
      // For example, with bit 8 set and PictureShape 5 this gives 5. With bit 8 set but
      // PictureShape 0, it gives LayoutState.CurrentShape.
      return IsSet( cursor.PictureFlags & 8 ) && cursor.PictureShape > 0 ? cursor.PictureShape : LayoutState.CurrentShape;
    }
  }
}

using System.Drawing;
using App.Rendering;

namespace App.TextLayout {

  internal partial class FieldParser : JkbwinuxfxxSKCnrRLW.SearchBase {

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    internal int ReadShape( RenderConstants.Cursor cursor ) {
      // Reads one shape group token by token. It returns 0 when the group closes below its
      // starting depth. It returns 1 if TokenizeRtf runs out first. Any positive result from a
      // value read, a picture read or a text read is returned at once.
      int result;
      string text;
      int shapeType = 0;
      int lineWidth = 20;
      byte[] objectData = null;
      int objectType = 0;
      int objectDataLength = 0;
      int objectDisplay = 0;
      bool objectUpdate = false;
      string propertyName = "";
      bool flipH = false;
      bool flipV = false;
      bool isLine = false;
      // Saved so that the shape index can be put back on close. This happens unless a fillType of
      // 3 was seen and no later fillBlip cleared that.
      int previousShape = LayoutState.dQXxLfV1mv;
      int filled = 1;
      bool lineVisible = true;
      bool shapeCreated = false;
      int brightness = 0;
      int contrast = 65536;
      int relLeft = 0;
      int relTop = 0;
      bool hasFillType = false;
      bool hasFillBlip = false;
      // Bit 32768 of cursor.chh is changed by shape types 75, 201 and 202 and by shptxt. The entry
      // value is put back when the group closes.
      bool wasHidden = XDGtLL6XPo( cursor.chh & 32768 );
      bool shapeApplied = false;
      bool hasTextLeft = false;
      bool hasFilledProperty = false;
      string description = "";
      int startDepth = cursor.xli3pGqNU;
      int depth = cursor.xli3pGqNU;
      RenderConstants.CharacterInfo[] states = cursor.chj;
      bool isNested = XDGtLL6XPo( states[ depth ].mOph2ETbs0 & 65536 );
      bool isOwned = states[ depth ].u1Ihhknv5b;
      if ( !isNested ) {
        cursor.chh |= 16384;
      }
      // Bit 4 here and bit 8 of cursor.chi are tested on close, in ResolveShapeIndex and for
      // watermarks. Clearing them first means only what this group sets counts.
      RenderConstants.NANh1kErLQ( ref cursor.ZDT2i3LgW, 4 );
      RenderConstants.NANh1kErLQ( ref cursor.chi, 8 );
      int firstLevel = cursor.cho;
      for ( int level = firstLevel; level <= cursor.xli3pGqNU; level++ ) {
        if ( XDGtLL6XPo( states[ level ].mOph2ETbs0 & 536870912 ) ) {
          continue;
        }
        states[ level ].sOHhFEMst0.nI6QmQBfe = 0;
        states[ level ].sOHhFEMst0.FACUeKjFs = Color.Black;
        states[ level ].sOHhFEMst0.chs = Color.White;
        states[ level ].sOHhFEMst0.IyHMjDgGZ = 180;
      }
      int pictureIndex = -1;

      while ( TokenizeRtf( cursor ) ) {
        if ( cursor.UmvrgaZDF ) {
          continue;
        }
        if ( cursor.KdS7ixMmf ) {
          // Closes deeper than the starting depth belong to inner groups. Only a close that drops
          // below startDepth ends the shape.
          if ( cursor.xli3pGqNU >= startDepth ) {
            continue;
          }
          if ( XDGtLL6XPo( states[ cursor.xli3pGqNU ].mOph2ETbs0 & 33554432 ) ) {
            states[ cursor.xli3pGqNU ].o6yh1bI7mZ |= states[ depth ].sOHhFEMst0.leaDmtPJh;
          }
          // An object is inserted only when all four are present: data, a picture index above
          // zero, a positive length and a type from objemb, objocx or objautlink.
          if ( objectData != null && pictureIndex > 0 && objectDataLength > 0 && objectType != 0 ) {
            x7cv55qAV( cursor, objectData, objectType, objectDataLength, objectDisplay, objectUpdate );
          }
          if ( wasHidden ) {
            cursor.chh |= 32768;
          } else {
            RenderConstants.NANh1kErLQ( ref cursor.chh, 32768 );
          }
          // Formatting is copied back to the first level only if bit 16384 survived the group and
          // bit 4 of ZDT2i3LgW was set inside it.
          if ( XDGtLL6XPo( cursor.chh & 16384 ) && XDGtLL6XPo( cursor.ZDT2i3LgW & 4 ) ) {
            states[ firstLevel ].sOHhFEMst0 = states[ depth ].sOHhFEMst0;
          }
          if ( LayoutState.WyeNhGQe65 >= 0 && description.Length > 0 ) {
            LayoutState.baDYwFXVee( LayoutState.WyeNhGQe65, false, ref description );
          }
          if ( !hasFillType ) {
            LayoutState.dQXxLfV1mv = previousShape;
          }
          return 0;
        }
        if ( !cursor.cyE52nfcx ) {
          continue;
        }
        string keyword = cursor.uuFUXYDrM;

        if ( ElXDPeYeOR( keyword, "shpleft" ) == 0 ) {
          states[ depth ].sOHhFEMst0.v90hmtCJm = cursor.iUyXUSNxr;
          // Once a shape entry exists, later coordinates are mirrored into the shape table as
          // well.
          if ( shapeApplied && LayoutState.dQXxLfV1mv > 0 ) {
            LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].XJhYOlAFp = LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].UmvrgaZDF = states[ depth ].sOHhFEMst0.v90hmtCJm;
          }
        } else if ( ElXDPeYeOR( keyword, "shpright" ) == 0 ) {
          // Right and bottom are stored as sizes measured from left and top, so shpleft and shptop
          // must come first. For example, shpleft 100 and shpright 400 give xwYYAgDpT 300.
          states[ depth ].sOHhFEMst0.xwYYAgDpT = cursor.iUyXUSNxr - states[ depth ].sOHhFEMst0.v90hmtCJm;
          if ( shapeApplied && LayoutState.dQXxLfV1mv > 0 ) {
            LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].y0Upjp0yF = states[ depth ].sOHhFEMst0.xwYYAgDpT;
          }
        } else if ( ElXDPeYeOR( keyword, "shptop" ) == 0 ) {
          states[ depth ].sOHhFEMst0.chr = cursor.iUyXUSNxr;
          if ( shapeApplied && LayoutState.dQXxLfV1mv > 0 ) {
            LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].nrwDUaqsV = states[ depth ].sOHhFEMst0.chr;
          }
        } else if ( ElXDPeYeOR( keyword, "shpbottom" ) == 0 ) {
          states[ depth ].sOHhFEMst0.F3Hb8Gl73 = cursor.iUyXUSNxr - states[ depth ].sOHhFEMst0.chr;
          if ( shapeApplied && LayoutState.dQXxLfV1mv > 0 ) {
            LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].IsbQZWB7U = states[ depth ].sOHhFEMst0.F3Hb8Gl73;
          }
        } else if ( ElXDPeYeOR( keyword, "shpbxpage" ) == 0 ) {
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 1;
        } else if ( ElXDPeYeOR( keyword, "shpbxcolumn" ) == 0 ) {
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 1073741824;
        } else if ( ElXDPeYeOR( keyword, "shpbypage" ) == 0 ) {
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 32;
        } else if ( ElXDPeYeOR( keyword, "shpbymargin" ) == 0 ) {
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 64;
        } else if ( ElXDPeYeOR( keyword, "shpbxignore" ) == 0 ) {
          RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 1 );
          // 1074266112 is 1073741824 plus 524288. This sets the column bit and one more bit after
          // the page bit is cleared.
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 1074266112;
        } else if ( ElXDPeYeOR( keyword, "shpbyignore" ) == 0 ) {
          // 268435552 is 268435456 + 32 + 64, so all three vertical relation bits are cleared
          // before 1048576 is set.
          RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 268435552 );
          states[ depth ].sOHhFEMst0.leaDmtPJh |= 1048576;
        } else if ( ElXDPeYeOR( keyword, "shpwr" ) == 0 ) {
          states[ depth ].sOHhFEMst0.cbCKMPUZd = states[ firstLevel ].sOHhFEMst0.cbCKMPUZd = cursor.iUyXUSNxr;
        } else if ( ElXDPeYeOR( keyword, "shpwrk" ) == 0 ) {
          states[ depth ].sOHhFEMst0.jTZfPr6gH = states[ firstLevel ].sOHhFEMst0.jTZfPr6gH = cursor.iUyXUSNxr;
        } else if ( ElXDPeYeOR( keyword, "shpz" ) == 0 ) {
          states[ depth ].sOHhFEMst0.hOXNZmuZl = states[ firstLevel ].sOHhFEMst0.hOXNZmuZl = cursor.iUyXUSNxr;
        } else if ( ElXDPeYeOR( keyword, "ssshpalignleft" ) == 0 ) {
          states[ depth ].sOHhFEMst0.GApaqAemp = states[ firstLevel ].sOHhFEMst0.GApaqAemp = 1024;
        } else if ( ElXDPeYeOR( keyword, "ssshpalignright" ) == 0 ) {
          states[ depth ].sOHhFEMst0.GApaqAemp = states[ firstLevel ].sOHhFEMst0.GApaqAemp = 2;
        } else if ( ElXDPeYeOR( keyword, "shpfblwtxt" ) == 0 ) {
          int behindText = cursor.iUyXUSNxr;
          RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 134217728 );
          if ( XDGtLL6XPo( behindText ) ) {
            states[ depth ].sOHhFEMst0.leaDmtPJh |= 134217728;
          }
        } else if ( ElXDPeYeOR( keyword, "sp" ) == 0 ) {
          // sp clears the name, so each sv is matched only against the sn read inside the same
          // property.
          propertyName = "";
        } else if ( ElXDPeYeOR( keyword, "sn" ) == 0 ) {
          cm3wMXEcv( cursor, out propertyName );
        } else if ( ElXDPeYeOR( keyword, "sv" ) == 0 ) {
          if ( ElXDPeYeOR( propertyName, "shapeType" ) == 0 || ElXDPeYeOR( propertyName, "pVerticies" ) == 0 ) {
            // In a nested shape the type is ignored. The value text is not consumed here and is
            // left to the token loop.
            if ( isNested ) {
              continue;
            }
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            shapeType = 0;
            if ( ElXDPeYeOR( propertyName, "pVerticies" ) == 0 ) {
              // The first field gives the vertex count and the second gives the path kind. Kind 2
              // gives type 20 and kind 4 gives type 1.
              string[] parts = text.Split( new char[] { ';', '(', ')', ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries );
              if ( parts.Length >= 2 ) {
                int vertexCount = aFyKlXnaNU( parts[ 0 ] );
                int pathKind = aFyKlXnaNU( parts[ 1 ] );
                if ( pathKind == 2 ) {
                  shapeType = 20;
                } else if ( pathKind == 4 ) {
                  shapeType = 1;
                }
                // Only a line with 8 vertices and at least six fields is adjusted. For example,
                // points (10,20) and (110,70) move left by 10 and top by 20, and give width 100
                // and height 50.
                if ( shapeType == 20 && vertexCount == 8 && parts.Length >= 6 ) {
                  int x1 = aFyKlXnaNU( parts[ 2 ] );
                  int y1 = aFyKlXnaNU( parts[ 3 ] );
                  int x2 = aFyKlXnaNU( parts[ 4 ] );
                  int y2 = aFyKlXnaNU( parts[ 5 ] );
                  states[ depth ].sOHhFEMst0.v90hmtCJm += x1;
                  states[ depth ].sOHhFEMst0.chr += y1;
                  states[ depth ].sOHhFEMst0.xwYYAgDpT = x2 - x1;
                  states[ depth ].sOHhFEMst0.F3Hb8Gl73 = y2 - y1;
                }
              }
            } else {
              shapeType = aFyKlXnaNU( text );
              // Type 32 is handled as type 20, and type 120 as type 3.
              if ( shapeType == 32 ) {
                shapeType = 20;
              } else if ( shapeType == 120 ) {
                shapeType = 3;
              }
            }
            states[ depth ].sOHhFEMst0.pXFTRtmQv = shapeType;
            if ( shapeType == 75 || shapeType == 201 ) {
              RenderConstants.NANh1kErLQ( ref cursor.chh, 32768 );
            }
            // Types 20, 1, 3 and 13 become drawn shapes. Lines get flag 256 and the others get
            // 512.
            if ( shapeType == 20 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) {
              int savedDepth = cursor.xli3pGqNU;
              isLine = shapeType == 20;
              states[ depth ].sOHhFEMst0.leaDmtPJh |= isLine ? 256 : 512;
              // Flags are copied into o6yh1bI7mZ before more bits are added below, so that copy
              // excludes 1024.
              states[ depth ].o6yh1bI7mZ |= states[ depth ].sOHhFEMst0.leaDmtPJh;
              states[ depth ].mOph2ETbs0 |= 8388608;
              states[ depth ].hE3hHtEkPm = depth;
              states[ depth ].sOHhFEMst0.nI6QmQBfe = 15;
              states[ depth ].sOHhFEMst0.leaDmtPJh |= 1024;
              RenderConstants.InputBuffer buffer = default( RenderConstants.InputBuffer );
              buffer.vr1h01fwI = buffer.O7ORgcBiD = 11;
              shapeCreated = true;
              states[ depth ].seghPFpVRH |= 1;
              // The shape table is written below at whatever index LayoutState.dQXxLfV1mv holds
              // after ParseRtfToken.
              LayoutState.dQXxLfV1mv = states[ depth ].puYh9QKl2U;
              // ParseRtfToken works at the cursor depth, so the depth is moved to this shape's
              // level and put back straight after.
              cursor.xli3pGqNU = depth;
              ParseRtfToken( 6, ref cursor.chj[ cursor.xli3pGqNU ], null, buffer, RenderConstants.bJvZwXtH6J );
              cursor.xli3pGqNU = savedDepth;
              shapeApplied = true;
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].Rpc1NdNtX = states[ depth ].sOHhFEMst0.FACUeKjFs;
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].TfFvQ4aDG = states[ depth ].sOHhFEMst0.chs;
              // This is 20 unless a lineWidth value came before the shapeType.
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].W0SacaJDj = lineWidth;
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].cvwub9iHy |= 1024;
              // Flips are applied once with the flags read so far. Later flip properties apply
              // them again only when they turn a flip on.
              if ( isLine ) {
                hckhaJ9bC3( cursor, flipH, flipV );
              }
              // 49152 is 32768 + 16384, so both bits are cleared together.
              RenderConstants.NANh1kErLQ( ref cursor.chh, 49152 );
            } else if ( shapeType == 202 && LDV8ADqDO( states[ depth ].mOph2ETbs0 & 128 ) ) {
              bool standalone = true;
              if ( isOwned ) {
                if ( LayoutState.cph >= 2 ) {
                  standalone = false;
                } else {
                  int lineCursor = LayoutState.cmi;
                  // The walk stops at that entry or at 0. Zero means none was found, which leaves
                  // the shape standalone.
                  while ( lineCursor > 0 && !XDGtLL6XPo( LayoutState.E0VcU8vuLN[ lineCursor - 1 ].cbCKMPUZd & 3 ) ) {
                    lineCursor--;
                  }
                  if ( lineCursor > 0 && ( LayoutState.E0VcU8vuLN[ lineCursor - 1 ].xwYYAgDpT != 0 || LayoutState.E0VcU8vuLN[ lineCursor - 1 ].leaDmtPJh != 0 ) ) {
                    standalone = false;
                  }
                }
              }
              if ( standalone ) {
                states[ depth ].o6yh1bI7mZ |= 130;
                // The anchoring flags are copied before the next line replaces leaDmtPJh with
                // 1024.
                states[ depth ].o6yh1bI7mZ |= states[ depth ].sOHhFEMst0.leaDmtPJh;
                states[ depth ].mOph2ETbs0 |= 8388608;
                states[ depth ].hE3hHtEkPm = depth;
                states[ depth ].sOHhFEMst0.leaDmtPJh = 1024;
                states[ depth ].sOHhFEMst0.nI6QmQBfe = 15;
                states[ depth ].C0oh8CgwSt = 80;
                states[ depth ].sOHhFEMst0.chs = RenderConstants.jccX3ebnr0;
                states[ depth ].sOHhFEMst0.kdEZQVbAr = 1;
                cursor.chh |= 32768;
                cursor.chh |= 64;
              } else {
                // Resetting the type makes every type-specific property below skip this shape.
                shapeType = 0;
              }
            } else if ( shapeType != 75 && shapeType != 201 ) {
              shapeType = 0;
            }
            // A new shape type starts with its line visible again, so an earlier fLine 0 no longer
            // blocks lineWidth.
            lineVisible = true;
          } else if ( ElXDPeYeOR( propertyName, "relLeft" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            relLeft = aFyKlXnaNU( text );
            // relLeft is kept for relRight, which needs it to get the width.
            states[ depth ].sOHhFEMst0.v90hmtCJm = states[ depth ].iIXhGN4Urn.vr1h01fwI + relLeft;
          } else if ( ElXDPeYeOR( propertyName, "relRight" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // For example, relLeft 200 and relRight 700 pass a width of 500 to ZsPhYSOQus with
            // VqCt5BN2Q and BYSdWrl5L. If relLeft never came, it counts as 0.
            int width = aFyKlXnaNU( text ) - relLeft;
            int scaleDenominator = states[ depth ].iIXhGN4Urn.BYSdWrl5L;
            int scaleNumerator = states[ depth ].iIXhGN4Urn.VqCt5BN2Q;
            states[ depth ].sOHhFEMst0.v90hmtCJm = states[ depth ].iIXhGN4Urn.vr1h01fwI + ZsPhYSOQus( relLeft - states[ depth ].iIXhGN4Urn.nrwDUaqsV, scaleNumerator, scaleDenominator );
            states[ depth ].sOHhFEMst0.xwYYAgDpT = ZsPhYSOQus( width, scaleNumerator, scaleDenominator );
          } else if ( ElXDPeYeOR( propertyName, "relTop" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            relTop = aFyKlXnaNU( text );
            states[ depth ].sOHhFEMst0.chr = states[ depth ].iIXhGN4Urn.XJhYOlAFp + relTop;
          } else if ( ElXDPeYeOR( propertyName, "relBottom" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // This matches relRight on the vertical axis, using relTop and the BFyTp2Y9D /
            // IsbQZWB7U pair.
            int height = aFyKlXnaNU( text ) - relTop;
            int scaleDenominator = states[ depth ].iIXhGN4Urn.IsbQZWB7U;
            int scaleNumerator = states[ depth ].iIXhGN4Urn.BFyTp2Y9D;
            states[ depth ].sOHhFEMst0.chr = states[ depth ].iIXhGN4Urn.XJhYOlAFp + ZsPhYSOQus( relTop - states[ depth ].iIXhGN4Urn.y0Upjp0yF, scaleNumerator, scaleDenominator );
            states[ depth ].sOHhFEMst0.F3Hb8Gl73 = ZsPhYSOQus( height, scaleNumerator, scaleDenominator );
          } else if ( ElXDPeYeOR( propertyName, "posh" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int position = aFyKlXnaNU( text );
            // Position 1 puts the left edge at 0. Positions 2 and 3 set flags 8 and 4, in both the
            // shape table and the level.
            if ( shapeIndex > 0 ) {
              if ( position == 1 ) {
                LayoutState.LnWMxCLQE0[ shapeIndex ].XJhYOlAFp = LayoutState.LnWMxCLQE0[ shapeIndex ].UmvrgaZDF = 0;
              } else if ( position == 2 ) {
                LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 8;
              } else if ( position == 3 ) {
                LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 4;
              }
            }
            if ( position == 1 ) {
              states[ depth ].sOHhFEMst0.v90hmtCJm = 0;
            } else if ( position == 2 ) {
              states[ depth ].sOHhFEMst0.leaDmtPJh |= 8;
            } else if ( position == 3 ) {
              states[ depth ].sOHhFEMst0.leaDmtPJh |= 4;
            }
          } else if ( ElXDPeYeOR( propertyName, "posrelv" ) == 0 ) {
            if ( LDV8ADqDO( states[ depth ].mOph2ETbs0 & 536870912 ) ) {
              result = cm3wMXEcv( cursor, out text );
              if ( result > 0 ) {
                return result;
              }
              // 0 maps to 64, 1 to 32 and 3 to 268435456. Any other value leaves all three
              // cleared.
              int relation = aFyKlXnaNU( text );
              int shapeIndex = ResolveShapeIndex( cursor );
              if ( shapeIndex > 0 ) {
                RenderConstants.NANh1kErLQ( ref LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy, 268435552 );
                switch ( relation ) {
                  case 3:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 268435456;
                    break;
                  case 1:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 32;
                    break;
                  case 0:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 64;
                    break;
                }
              }
              RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 268435552 );
              if ( relation == 0 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 64;
              } else if ( relation == 1 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 32;
              } else if ( relation == 3 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 268435456;
              }
            }
          } else if ( ElXDPeYeOR( propertyName, "posrelh" ) == 0 ) {
            if ( LDV8ADqDO( states[ depth ].mOph2ETbs0 & 536870912 ) ) {
              result = cm3wMXEcv( cursor, out text );
              if ( result > 0 ) {
                return result;
              }
              // 1610612737 is 1073741824 + 536870912 + 1, the three horizontal relation bits.
              // Relation 1 also moves the shape's left edge back by rxDpl0TtQ of
              // cursor.chn.BFyTp2Y9D.
              int relation = aFyKlXnaNU( text );
              int shapeIndex = ResolveShapeIndex( cursor );
              if ( shapeIndex > 0 ) {
                RenderConstants.NANh1kErLQ( ref LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy, 1610612737 );
                switch ( relation ) {
                  case 1:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].XJhYOlAFp = LayoutState.LnWMxCLQE0[ shapeIndex ].UmvrgaZDF - (int)rxDpl0TtQ( cursor.chn.BFyTp2Y9D );
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 1;
                    break;
                  case 2:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 1073741824;
                    break;
                  case 3:
                    LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 536870912;
                    break;
                }
              }
              RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 1610612737 );
              if ( relation == 1 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 1;
              } else if ( relation == 2 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 1073741824;
              } else if ( relation == 3 ) {
                states[ depth ].sOHhFEMst0.leaDmtPJh |= 536870912;
              }
            }
          } else if ( ElXDPeYeOR( propertyName, "fLayoutInCell" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int layoutInCell = aFyKlXnaNU( text );
            int shapeIndex = ResolveShapeIndex( cursor );
            if ( shapeIndex > 0 ) {
              RenderConstants.NANh1kErLQ( ref LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy, 16777216 );
              // Only the value 1 sets the flag. Anything else leaves it cleared.
              if ( layoutInCell == 1 ) {
                LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 16777216;
              }
            }
            RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 16777216 );
            if ( layoutInCell == 1 ) {
              states[ depth ].sOHhFEMst0.leaDmtPJh |= 16777216;
            }
          } else if ( ElXDPeYeOR( propertyName, "lineWidth" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            // When the line is hidden, the value text is not consumed here.
            if ( !lineVisible ) {
              continue;
            }
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            lineWidth = aFyKlXnaNU( text );
            lineWidth = D75lPLnU2( lineWidth );
            if ( ( shapeType == 20 || shapeType == 1 ) && shapeIndex > 0 ) {
              LayoutState.LnWMxCLQE0[ shapeIndex ].W0SacaJDj = lineWidth;
              LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 1024;
            }
            // For these types leaDmtPJh is replaced with 1024 rather than OR'd, which drops any
            // anchoring bits on this level.
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].sOHhFEMst0.nI6QmQBfe = lineWidth;
              states[ depth ].sOHhFEMst0.leaDmtPJh = 1024;
            }
          } else if ( ElXDPeYeOR( propertyName, "fLine" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            lineVisible = XDGtLL6XPo( aFyKlXnaNU( text ) );
            if ( shapeType == 202 || shapeType == 1 || shapeType == 75 ) {
              if ( lineVisible ) {
                // A visible line with no width yet gets the default of 20.
                if ( states[ depth ].sOHhFEMst0.nI6QmQBfe == 0 ) {
                  states[ depth ].sOHhFEMst0.nI6QmQBfe = 20;
                }
                states[ depth ].sOHhFEMst0.leaDmtPJh = 1024;
                if ( shapeIndex > 0 ) {
                  LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 1024;
                  if ( LayoutState.LnWMxCLQE0[ shapeIndex ].W0SacaJDj == 0 ) {
                    LayoutState.LnWMxCLQE0[ shapeIndex ].W0SacaJDj = 20;
                  }
                }
              } else {
                RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 1024 );
                if ( shapeIndex > 0 ) {
                  RenderConstants.NANh1kErLQ( ref LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy, 1024 );
                }
              }
            } else if ( shapeType == 20 && !lineVisible ) {
              if ( shapeIndex > 0 ) {
                LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 262144;
              }
            }
          } else if ( ElXDPeYeOR( propertyName, "lineDashing" ) == 0 ) {
            int shapeIndex = ResolveShapeIndex( cursor );
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only dashing style 6 is handled. 3072 is 1024 + 2048.
            if ( aFyKlXnaNU( text ) != 6 ) {
              continue;
            }
            if ( ( shapeType == 20 || shapeType == 1 ) && shapeIndex > 0 ) {
              LayoutState.LnWMxCLQE0[ shapeIndex ].cvwub9iHy |= 3072;
            }
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].sOHhFEMst0.leaDmtPJh = 3072;
            }
          } else if ( ElXDPeYeOR( propertyName, "fillBlip" ) == 0 ) {
            // Marks every level from the shape down as picture-filled. The next pict is read even
            // if a named picture was registered.
            for ( int level = depth; level <= cursor.xli3pGqNU; level++ ) {
              states[ level ].sOHhFEMst0.leaDmtPJh |= 8388608;
            }
            if ( !isNested ) {
              cursor.chh |= 16384;
            }
            // Clearing this lets the shape index be put back on close.
            hasFillType = false;
            hasFillBlip = true;
          } else if ( ElXDPeYeOR( propertyName, "fillType" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only fill type 3 is handled.
            if ( aFyKlXnaNU( text ) != 3 ) {
              continue;
            }
            for ( int level = depth; level <= cursor.xli3pGqNU; level++ ) {
              states[ level ].sOHhFEMst0.leaDmtPJh |= 8388608;
            }
            if ( !isNested ) {
              cursor.chh |= 16384;
            }
            hasFillType = true;
          } else if ( ElXDPeYeOR( propertyName, "pibName" ) == 0 ) {
            string pictureName;
            // Bit 8192 is held only while the picture name is read.
            cursor.chh |= 8192;
            result = cm3wMXEcv( cursor, out pictureName );
            if ( result > 0 ) {
              return result;
            }
            RenderConstants.NANh1kErLQ( ref cursor.chh, 8192 );
            rJhDA2O7UE( pictureName, out text );
            cur( text );
            // The first name registers a picture through OCcRbgHDy. Later names are passed to
            // LayoutState.csy for the same index.
            if ( pictureIndex >= 0 ) {
              LayoutState.csy( pictureIndex, false, ref text );
            } else {
              pictureIndex = OCcRbgHDy( cursor, text );
            }
            if ( pictureIndex >= 0 ) {
              // With a picture registered, this bit is cleared, so a later pict is skipped unless
              // a fillBlip came first.
              RenderConstants.NANh1kErLQ( ref cursor.chh, 16384 );
            }
          } else if ( ElXDPeYeOR( propertyName, "pibFlags" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // pibFlags is compared as text. Any value other than "10" or "14" passes an empty name
            // for the registered picture.
            if ( pictureIndex >= 0 && text != "10" && text != "14" ) {
              string emptyName = "";
              LayoutState.csy( pictureIndex, false, ref emptyName );
            }
          } else if ( ElXDPeYeOR( propertyName, "fillColor" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            Color fillColor = fpdhbYUMvW( aFyKlXnaNU( text ) );
            // A nested fill colour also goes to one of two layout colours, chosen by bit 16384 of
            // hRuJEMLrfN.
            if ( isNested && LayoutState.cph < 2 && LDV8ADqDO( LayoutState.cqa & 131072 ) ) {
              if ( XDGtLL6XPo( LayoutState.hRuJEMLrfN & 16384 ) ) {
                LayoutState.X23cQoCmPP = fillColor;
              } else {
                LayoutState.vHtQEwDe3v = fillColor;
              }
            }
            if ( ( shapeType == 20 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) && LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].TfFvQ4aDG = fillColor;
              // The fill flag is used as it stands at this point, so fFilled 0 affects the fill
              // only if it comes before fillColor.
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].O7ORgcBiD = filled;
            }
            if ( shapeType == 202 || shapeType == 1 || shapeType == 3 || shapeType == 13 ) {
              states[ depth ].sOHhFEMst0.chs = fillColor;
              states[ depth ].sOHhFEMst0.kdEZQVbAr = filled;
            }
          } else if ( ElXDPeYeOR( propertyName, "fFilled" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Only 0 changes the fill flag. hasFilledProperty stops shptxt from putting back the
            // default fill.
            if ( aFyKlXnaNU( text ) == 0 ) {
              filled = states[ depth ].sOHhFEMst0.kdEZQVbAr = 0;
            }
            hasFilledProperty = true;
          } else if ( ElXDPeYeOR( propertyName, "lineColor" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            Color lineColor = fpdhbYUMvW( aFyKlXnaNU( text ) );
            if ( ( shapeType == 20 || shapeType == 1 ) && LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].Rpc1NdNtX = lineColor;
            }
            if ( shapeType == 202 || shapeType == 1 ) {
              states[ depth ].sOHhFEMst0.FACUeKjFs = lineColor;
            }
          } else if ( ElXDPeYeOR( propertyName, "adjustValue" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int adjustValue = aFyKlXnaNU( text );
            if ( LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].NUhBnOYTw = adjustValue;
            }
          } else if ( ElXDPeYeOR( propertyName, "adjust2Value" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int adjustValue = aFyKlXnaNU( text );
            if ( LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].sy5LJXaNe = adjustValue;
            }
          } else if ( ElXDPeYeOR( propertyName, "lineEndArrowhead" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The end arrowhead sets bit 1 and the start arrowhead sets bit 2, on lines only.
            if ( aFyKlXnaNU( text ) != 0 && shapeType == 20 && LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].xli3pGqNU |= 1;
            }
          } else if ( ElXDPeYeOR( propertyName, "lineStartArrowhead" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            if ( aFyKlXnaNU( text ) != 0 && shapeType == 20 && LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].xli3pGqNU |= 2;
            }
          } else if ( ElXDPeYeOR( propertyName, "txflTextFlow" ) == 0 ) {
            int textRotation = 0;
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // Flows 1 and 3 give 270, 2 gives 90, and any other value gives 0. The result goes to
            // every level from cursor.cho.
            switch ( aFyKlXnaNU( text ) ) {
              case 1:
              case 3:
                textRotation = 270;
                break;
              case 2:
                textRotation = 90;
                break;
            }
            for ( int level = cursor.cho; level <= cursor.xli3pGqNU; level++ ) {
              states[ level ].gh2hcP8IPb = textRotation;
            }
          } else if ( ElXDPeYeOR( propertyName, "fBehindDocument" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int behindDocument = aFyKlXnaNU( text );
            RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 134217728 );
            if ( XDGtLL6XPo( behindDocument ) ) {
              states[ depth ].sOHhFEMst0.leaDmtPJh |= 134217728;
            }
          } else if ( ElXDPeYeOR( propertyName, "dxTextLeft" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            int textLeft = aFyKlXnaNU( text );
            // hasTextLeft stops shptxt from applying its default of 80.
            states[ depth ].C0oh8CgwSt = D75lPLnU2( textLeft );
            hasTextLeft = true;
          } else if ( ElXDPeYeOR( propertyName, "fFlipH" ) == 0 || ElXDPeYeOR( propertyName, "fRelFlipH" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            flipH = XDGtLL6XPo( aFyKlXnaNU( text ) );
            // A zero value is stored, but the flip is not applied again.
            if ( isLine && flipH ) {
              hckhaJ9bC3( cursor, flipH, flipV );
            }
          } else if ( ElXDPeYeOR( propertyName, "fFlipV" ) == 0 || ElXDPeYeOR( propertyName, "fRelFlipV" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            flipV = XDGtLL6XPo( aFyKlXnaNU( text ) );
            if ( isLine && flipV ) {
              hckhaJ9bC3( cursor, flipH, flipV );
            }
          } else if ( ElXDPeYeOR( propertyName, "wzName" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            // The watermark is recognised only when bit 8 of cursor.chi is set and u1Ihhknv5b is
            // positive. Brightness and contrast must come before this name to take effect.
            if ( ElXDPeYeOR( text, "WordPictureWatermark3" ) == 0 && XDGtLL6XPo( cursor.chi & 8 ) && cursor.u1Ihhknv5b > 0 ) {
              if ( LayoutState.cph < 2 ) {
                LayoutState.cqn = cursor.u1Ihhknv5b;
                LayoutState.LnWMxCLQE0[ cursor.u1Ihhknv5b ].cvwub9iHy |= 4194304;
                int watermarkTile = LayoutState.LnWMxCLQE0[ LayoutState.cqn ].NilMcdEuT;
                // 0 and 65536 are the starting values, so the image is adjusted only if either one
                // changed.
                if ( brightness != 0 || contrast != 65536 ) {
                  v90hmtCJm( watermarkTile, brightness, contrast );
                  LayoutState.cqo = true;
                } else {
                  // The cached image is disposed and cleared, so an earlier adjusted image is not
                  // reused.
                  if ( LayoutState.TWqiOqyYfe != null ) {
                    LayoutState.TWqiOqyYfe.Dispose();
                  }
                  LayoutState.TWqiOqyYfe = null;
                }
                clf( watermarkTile, Vh1tpgvhQ5( LayoutState.Tiles[ watermarkTile ].H6tGdFA2M ), fsAtvKZqj2( LayoutState.Tiles[ watermarkTile ].GbUbM0If4 ), true );
                clx( watermarkTile );
              }
              FJAbQ544dU( cursor.chm, cursor.Z1RhtNOCkK, 1, 'D' );
            }
          } else if ( ElXDPeYeOR( propertyName, "pictureBrightness" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            brightness = aFyKlXnaNU( text );
          } else if ( ElXDPeYeOR( propertyName, "pictureContrast" ) == 0 ) {
            result = cm3wMXEcv( cursor, out text );
            if ( result > 0 ) {
              return result;
            }
            contrast = aFyKlXnaNU( text );
          } else if ( ElXDPeYeOR( propertyName, "wzDescription" ) == 0 ) {
            result = cm3wMXEcv( cursor, out description );
            if ( result > 0 ) {
              return result;
            }
          }
        } else if ( ElXDPeYeOR( keyword, "pict" ) == 0 ) {
          int savedPictureIndex = pictureIndex;
          // A fill picture must be read even when a named picture exists, so the index is hidden
          // until the pict is done.
          if ( hasFillBlip ) {
            pictureIndex = -1;
          }
          if ( pictureIndex >= 0 || LDV8ADqDO( cursor.chh & 16384 ) ) {
            H2lhitsHHn( cursor );
            continue;
          }
          result = ReadPicture( cursor );
          if ( XDGtLL6XPo( result ) ) {
            return result;
          }
          // A fill picture's BV0xWxlOr is copied up to the shape's levels and, for types 20 and 1,
          // into the shape table.
          if ( XDGtLL6XPo( states[ cursor.xli3pGqNU ].sOHhFEMst0.leaDmtPJh & 8388608 ) && states[ cursor.xli3pGqNU ].sOHhFEMst0.BV0xWxlOr > 0 ) {
            for ( int level = depth; level < cursor.xli3pGqNU; level++ ) {
              states[ level ].sOHhFEMst0.BV0xWxlOr = states[ cursor.xli3pGqNU ].sOHhFEMst0.BV0xWxlOr;
            }
            if ( ( shapeType == 20 || shapeType == 1 ) && LayoutState.dQXxLfV1mv > 0 ) {
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].cvwub9iHy |= 8388608;
              LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].cgd = states[ depth ].sOHhFEMst0.BV0xWxlOr;
            }
          } else if ( LDV8ADqDO( cursor.chh & 16384 ) && XDGtLL6XPo( cursor.chh & 32768 ) && !isNested ) {
            // Otherwise one LayoutState.nLMMMwedxc character is appended and afqiIfhxA counts it.
            cursor.KQg6AjIJx = string.Concat( cursor.KQg6AjIJx, new string( LayoutState.nLMMMwedxc, 1 ) );
            cursor.afqiIfhxA++;
            QEDhDxp4NN( cursor );
          }
          if ( hasFillBlip ) {
            pictureIndex = savedPictureIndex;
          }
          // fillBlip applies to the next pict only.
          hasFillBlip = false;
        } else if ( ElXDPeYeOR( keyword, "objemb" ) == 0 ) {
          objectType = 1;
        } else if ( ElXDPeYeOR( keyword, "objocx" ) == 0 ) {
          objectType = 5;
        } else if ( ElXDPeYeOR( keyword, "objautlink" ) == 0 ) {
          objectType = 2;
        } else if ( ElXDPeYeOR( keyword, "objupdate" ) == 0 ) {
          objectUpdate = true;
        } else if ( ElXDPeYeOR( keyword, "sscontent" ) == 0 ) {
          objectDisplay = 1;
        } else if ( ElXDPeYeOR( keyword, "ssicon" ) == 0 ) {
          objectDisplay = 2;
        } else if ( ElXDPeYeOR( keyword, "objdata" ) == 0 ) {
          // w0mpYUQqi returns the data and reports its length, and both are checked on close.
          objectData = w0mpYUQqi( cursor, out objectDataLength );
        } else if ( ElXDPeYeOR( keyword, "shp" ) == 0 ) {
          // Inner shapes and groups are passed to H2lhitsHHn and not read here.
          H2lhitsHHn( cursor );
        } else if ( ElXDPeYeOR( keyword, "shpgrp" ) == 0 ) {
          H2lhitsHHn( cursor );
        } else if ( ElXDPeYeOR( keyword, "shptxt" ) == 0 ) {
          // Text in a line shape with an entry is not read here. The flag is set and the loop goes
          // on.
          if ( LayoutState.dQXxLfV1mv > 0 && shapeType == 20 ) {
            cursor.chh |= 16384;
            continue;
          }
          // A type 1 shape that has text becomes a type 202 text box. Its drawn entry is removed
          // first.
          if ( shapeType == 1 && LayoutState.cmi > 0 ) {
            int lineIndex;
            if ( shapeCreated ) {
              // The matching line is the latest one with chu 1 whose first tile has bit 128 set
              // and refers to the current shape.
              for ( lineIndex = LayoutState.cmi - 1; lineIndex >= 0; lineIndex-- ) {
                if ( LayoutState.E0VcU8vuLN[ lineIndex ].chu != 1 ) {
                  continue;
                }
                int tileIndex = ckt( lineIndex )[ 0 ];
                w0mpYUQqi( lineIndex );
                if ( XDGtLL6XPo( LayoutState.Tiles[ tileIndex ].chc & 128 ) && LayoutState.Tiles[ tileIndex ].sV8KuYpjI == LayoutState.dQXxLfV1mv ) {
                  FJAbQ544dU( lineIndex, 0, 1, 'D' );
                  A6rhQvygMV( tileIndex );
                  LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].VqCt5BN2Q = false;
                  LayoutState.dQXxLfV1mv = 0;
                  break;
                }
              }
            } else {
              // Without a created shape, the entry is found by matching leaDmtPJh against the
              // shape index. lineIndex is -1 if none matches.
              for ( lineIndex = LayoutState.cmi - 1; lineIndex >= 0; lineIndex-- ) {
                if ( LayoutState.E0VcU8vuLN[ lineIndex ].leaDmtPJh == LayoutState.dQXxLfV1mv ) {
                  break;
                }
              }
              if ( lineIndex >= 0 && LayoutState.E0VcU8vuLN[ lineIndex ].leaDmtPJh > 0 ) {
                FJAbQ544dU( lineIndex, 0, 1, 'D' );
                LayoutState.LnWMxCLQE0[ LayoutState.dQXxLfV1mv ].VqCt5BN2Q = false;
                LayoutState.E0VcU8vuLN[ lineIndex ].leaDmtPJh = LayoutState.dQXxLfV1mv = 0;
              }
            }
            // This sets up the same state as a standalone 202 shape, but keeps dxTextLeft and
            // fFilled values given earlier.
            states[ depth ].sOHhFEMst0.pXFTRtmQv = shapeType = 202;
            RenderConstants.NANh1kErLQ( ref states[ depth ].o6yh1bI7mZ, 512 );
            RenderConstants.NANh1kErLQ( ref states[ depth ].sOHhFEMst0.leaDmtPJh, 512 );
            RenderConstants.NANh1kErLQ( ref states[ depth ].seghPFpVRH, 1 );
            states[ depth ].o6yh1bI7mZ |= 130;
            states[ depth ].o6yh1bI7mZ |= states[ depth ].sOHhFEMst0.leaDmtPJh;
            states[ depth ].mOph2ETbs0 |= 8388608;
            states[ depth ].hE3hHtEkPm = depth;
            if ( !hasTextLeft ) {
              states[ depth ].C0oh8CgwSt = 80;
            }
            if ( !hasFilledProperty ) {
              states[ depth ].sOHhFEMst0.chs = RenderConstants.jccX3ebnr0;
              states[ depth ].sOHhFEMst0.kdEZQVbAr = 1;
            }
            // Levels already open below the shape take on the text-box formatting.
            for ( int level = depth + 1; level <= cursor.xli3pGqNU; level++ ) {
              states[ level ].sOHhFEMst0 = states[ depth ].sOHhFEMst0;
              states[ level ].o6yh1bI7mZ = states[ depth ].o6yh1bI7mZ;
              states[ level ].mOph2ETbs0 = states[ depth ].mOph2ETbs0;
              states[ level ].seghPFpVRH = states[ depth ].seghPFpVRH;
              states[ level ].hE3hHtEkPm = states[ depth ].hE3hHtEkPm;
              states[ level ].C0oh8CgwSt = states[ depth ].C0oh8CgwSt;
              states[ level ].sOHhFEMst0.chs = states[ depth ].sOHhFEMst0.chs;
              states[ level ].sOHhFEMst0.kdEZQVbAr = states[ depth ].sOHhFEMst0.kdEZQVbAr;
            }
            cursor.chh |= 32768;
            cursor.chh |= 64;
            cursor.chh |= 16384;
          }
          if ( shapeType == 202 ) {
            // Text is read only when the width or height is at least 40. For example, width 30 and
            // height 50 is read, and 30 by 30 is skipped.
            if ( states[ depth ].sOHhFEMst0.xwYYAgDpT >= 40 || states[ depth ].sOHhFEMst0.F3Hb8Gl73 >= 40 ) {
              cursor.U9ugRqHVv = depth;
              cursor.seghPFpVRH = states[ depth ].puYh9QKl2U;
              int textResult = hshLacZ0r( cursor );
              if ( textResult != 0 ) {
                return textResult;
              }
            } else {
              H2lhitsHHn( cursor );
            }
            RenderConstants.NANh1kErLQ( ref cursor.chh, 16384 );
          }
        }
      }
      // This is reached only when the tokens end before the group closes.
      return 1;
    }

    /// <summary>
    /// Uses cursor.u1Ihhknv5b when bit 8 of cursor.chi is set and it is positive. Otherwise it uses
    /// the current shape index. Callers treat 0 as having no entry.
    /// </summary>
    private int ResolveShapeIndex( RenderConstants.Cursor cursor ) {
      return XDGtLL6XPo( cursor.chi & 8 ) && cursor.u1Ihhknv5b > 0 ? cursor.u1Ihhknv5b : LayoutState.dQXxLfV1mv;
    }
  }
}

/*
 * Lays out the main form's client area from the current configuration and whichever menu mode is
 * checked, and runs again whenever that state changes. It fills panel1 with a vertical stack of
 * the boom strip, navigation and heading bars, playback panel and debug strip, then gives the rest
 * of the height to xnactl. Width is then split between xnactl and at most one right-hand area,
 * chosen in order: GPS info, the touch button column, file split, mouse shape, polygon or point
 * shapefile, or hand wanding. The bar widths are set last, from xnactl's final width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ZALRERIX.GPS
{
	public partial class frmmain : Form
	{
		public void resize()
		{
			try
			{
				// Converting the client rectangle to screen coordinates keeps its size, so r.Width
				// and r.Height are the client area's width and height, which every size below is
				// taken from.
				Rectangle r = RectangleToScreen(this.ClientRectangle);
				int titleheight = r.Top - this.Top;
            
				string s;
				// The rate label shows only while the timer's Tag text contains "AUTOCALII"; a
				// null timer or Tag leaves the label as it was.
				if (timerRaven != null)
				{
					if (timerRaven.Tag != null)
					{
						s = timerRaven.Tag.ToString();
						if (s.IndexOf("AUTOCALII") > -1)
						{
							lblRate.Visible = true;
							DisplayRate();
						}
						else
							lblRate.Visible = false;
					}
				}
				
				// panel1 fills the client width and the height left after the menu, tool and
				// status strips plus 2 pixels, e.g. 600 - 24 - 25 - 22 - 2 = 527.
				panel1.Width = r.Width;
				panel1.Height = r.Height - statusStrip1.Height - toolStrip1.Height - menuStrip1.Height - 2;
				panel1.Top = toolStrip1.Height + menuStrip1.Height + 2;
				panel1.Left = 0;
				grpFileSplit.Visible = false;

				xnactl.TankStartY = this.Height - xnactl.TankHeight - 250;
				// A label height of 0 gives 2 here, and that case is replaced by a 30-pixel bar;
				// HeliGPS doubles the height, so 30 becomes 60.
				int status_height=lblDistance.Height+2;
				if (status_height == 2) status_height = 30;
				if (Setup.appname == "HeliGPS")
				{
					status_height *= 2;
				}
				pnlNavbar.Height = status_height;
				lblDistance.Top = 1;
				lblHeading.Top = 1;
				lblHeading2.Top = 1;
				lblLineNo.Top = 1;
	
				// Setup.font picks the status strip height and combo drop-down widths; values 4,
				// 6, 8 and 10 each have their own sizes, and any other value falls to the default,
				// the only branch that also sets the tool strip height.
				switch (Setup.font)
				{
					case 4:
						statusStrip1.Height = 26;
						cmbField1.DropDownWidth = 280;
						cmbEquipment1.DropDownWidth = 280;
						break;
					case 6:
						statusStrip1.Height = 28;
						cmbField1.DropDownWidth = 300;
						break;
					case 8:
						statusStrip1.Height = 30;
						cmbField1.DropDownWidth = 320;
						cmbEquipment1.DropDownWidth = 320;
						break;
					case 10:
						statusStrip1.Height = 30;
						cmbField1.DropDownWidth = 360;
						cmbEquipment1.DropDownWidth = 360;
						break;
					default:
						toolStrip1.Height = 25;
						statusStrip1.Height = 22;
						cmbField1.DropDownWidth = 260;
						cmbEquipment1.DropDownWidth = 260;
						break;
				}
				// The bar labels take lblSpeed1's height, but a height above 50 is cut back to 35
				// so the labels stay within the bar.
				lblDistance.Height = lblSpeed1.Height;
				if (lblDistance.Height > 50) lblDistance.Height = 35;

				lblHeading.Height = lblDistance.Height;
				lblHeading2.Height = lblDistance.Height;
				lblLineNo.Height = lblDistance.Height;

				// The status strip sits 5 pixels below panel1's bottom edge and matches its left
				// edge and width.
				statusStrip1.Top = panel1.Height + panel1.Top+5;
				statusStrip1.Left = panel1.Left;
				statusStrip1.Width= panel1.Width;


				grpShapeWizard.Visible = false;
				grpShapePoint.Visible = false;
				xnactl.Width = panel1.Width;
				xnactl.Top = 0;
				xnactl.Left = 0;
				// Below 900 pixels of panel width the clear, zoom and rotate buttons lose their
				// captions; at 900 or more the captions are loaded as resource strings, and the
				// zoom captions are shown only for the en-US culture.
				if (panel1.Width < 900)
				{
					tbClear1.Text = "";
					tbZoomIn1.Text = "";
					tbRotate.Text = "";
					tbZoomOut.Text = "";
				}
				else
				{
					tbClear1.Text = Setup.Getrmstring("Clear",tbClear1.Text);
					tbRotate.Text = Setup.Getrmstring("Rotate", tbRotate.Text);
					if (Setup.strCulture == "en-US")
					{
						tbZoomIn1.Text = Setup.Getrmstring("In", tbZoomIn1.Text);
						tbZoomIn1.Font = Setup.uifont;
						tbZoomOut.Text = Setup.Getrmstring("Out", tbZoomOut.Text);
						tbZoomOut.Font = Setup.uifont;
					}
					else
					{
						tbZoomIn1.Text = "";
						tbZoomOut.Text = "";
					}
				}
				pnBooms.Top = xnactl.Top;
				// The boom strip is 18 pixels high when shown; when hidden its height becomes 0,
				// so it drops out of every height and top sum below.
				if (equipment.selequip.boomONOFFdisplay == 1)
				{
					pnBooms.Visible = true;
					pnBooms.Left = 0;	
					pnBooms.BackColor = System.Drawing.Color.AliceBlue;	
					pnBooms.Height = 18;
				}
				else
				{
					pnBooms.Visible = false;
					pnBooms.Height = 0;
				}
				// The heading bar takes the navbar's height only when headingbaralignment is 0 or
				// more and navigation mode is 1; otherwise its height is 0.
				if (Setup.headingbaralignment > -1 && JHGPS.navigationmode==1)
				{
					pnlHeadingbar.Visible = true;
					pnlHeadingbar.Height = pnlNavbar.Height;
				}
				else
				{
					pnlHeadingbar.Visible = false;
					pnlHeadingbar.Height = 0;
				}

				// topFreePixelGap is the space kept above the map for bars stacked at the top, and
				// stays 0 when they go below it.
				int topFreePixelGap = 0;
				pnlNavbar.Left = 2;
				
				lblLineNo.Text = "";
				// A navbaralignment of -1 hides both bars, sets their heights to 0 and resets
				// their label texts; a value of 1 puts them on top (see the switch after the
				// height step), so their heights plus 2 are reserved, e.g. 30 + 30 + 2 = 62.
				if (Setup.navbaralignment > -1)
				{
					pnlNavbar.Visible = true;
					pnlHeadingbar.Visible = true;
					pnlHeadingbar.Left = pnlNavbar.Left;
					if (Setup.navbaralignment == 1) topFreePixelGap = pnlNavbar.Height + pnlHeadingbar.Height+ 2;
				}
				else
				{
					pnlNavbar.Visible = false;
					pnlHeadingbar.Visible = false;
					pnlHeadingbar.Height = 0;
					pnlNavbar.Height = 0;
					lblDistance.Text = "0.0";
					lblHeading.Text = "";
					lblHeading2.Text = "";
				}

				// With HeliGPS and RFenabled set to 1, pnlHeight becomes a column at the left edge
				// and xnactl is moved right and narrowed by its width. Its height copies
				// xnactl.Height as it stands here, before xnactl's height is worked out again
				// further down.
				if (Setup.appname == "HeliGPS")
				{
					if (Setup.RFenabled == 1)
					{
						pnlHeight.Visible = true;
						pnlHeight.Left = pnlNavbar.Left;
						if(pnlNavbar.Visible && Setup.navbaralignment==1 )
							pnlHeight.Top = pnlNavbar.Top + pnlNavbar.Height;
						else
							pnlHeight.Top = pnBooms.Top + pnBooms.Height;
						if (pnlHeadingbar.Visible) pnlHeight.Top = pnlHeight.Top + pnlHeadingbar.Height + 2;
						pnlHeight.Height = xnactl.Height;
						xnactl.Left = pnlHeight.Left + pnlHeight.Width;
						xnactl.Width = xnactl.Width - pnlHeight.Width;
					}
					else
					{
						pnlHeight.Visible = false;
					}
				} 
				#region PlayPanel
				// The playback panel needs ShowPlayBack and a draw position above 5; when it is
				// hidden its height becomes 0 so it drops out of the stack.
				if (ShowPlayBack && Draw2D.DrawGPSarraypos > 5)
				{
					pnPlayback.Visible = true;
					pnPlayback.Height = 30;
					pnPlayback.Top = topFreePixelGap + pnBooms.Height;
					pnPlayback.Left = xnactl.Left;
					pnPlayback.Width = xnactl.Width;

					btnPlay.Left = 2;
					btnPause.Left = btnPlay.Left + btnPlay.Width + 1;
					btnPlay.Top = 0;
					btnPlay.Height = pnPlayback.Height; 
					lblArraypos.Top = btnPlay.Top;
                    lblPSpeed.Top = btnPlay.Top;
					btnPause.Top = btnPlay.Top;
					btnPause.Height = btnPlay.Height;
					chkLoop.Top = btnPlay.Top;

					lblPSpeed.Left = btnPause.Left + btnPause.Width + 2;
					trackBSpeed.Left = lblPSpeed.Left + lblPSpeed.Width + 2;
					// The speed slider gets a quarter of the width left after its left offset, a
					// 10-pixel margin and the time label, and the position slider gets twice that,
					// e.g. (1000 - 150 - 10 - 60) / 4 = 195 and 390.
					trackBSpeed.Width = (pnPlayback.Width - trackBSpeed.Left - 10 - lblDTime.Width) / 4;
					trackBPos.Width = trackBSpeed.Width * 2;
					lblArraypos.Left = trackBSpeed.Left + trackBSpeed.Width + 5;
					trackBPos.Left = lblArraypos.Left + lblArraypos.Width + 2;
					trackBSpeed.Top = trackBPos.Top;
					lblDTime.Top = btnPlay.Top;
					lblDTime.Left = trackBPos.Left + trackBPos.Width + 2;
					chkLoop.Left = lblDTime.Left + lblDTime.Width + 5;
					// The position slider's maximum follows the count of recorded GPS points, so
					// it changes as points are added.
					trackBPos.Maximum = Draw2D.DrawGPSpoint.Count;
				}
				else
				{
					pnPlayback.Visible = false;
					pnPlayback.Height = 0;
				}
				#endregion
				#region DEBUGTOOLSSTRIP1
				// The debug strip takes the simulation button's height plus 20 in the stack when
				// debug mode is on, and 0 otherwise.
				int debugheight = btnsimu.Height+20;
				if (bDebugMode)
				{
					// All debug controls share one row placed below the booms, the top gap and the
					// playback panel, plus 5 pixels.
					btnfirst.Top = pnBooms.Height + topFreePixelGap + pnPlayback.Height + 5;
					btnsimu.Top = btnfirst.Top;
					btnExtra.Top = btnfirst.Top;
					btnnext.Top = btnfirst.Top;
					btnPrev.Top = btnfirst.Top;
					btnLast.Top = btnfirst.Top;
					textBox1.Top = btnfirst.Top;
					txtTime.Top = btnfirst.Top;
					label9.Top = btnfirst.Top;
					btnExit.Top = btnfirst.Top;
					btnread.Top = btnfirst.Top;
					txtPos.Top = btnfirst.Top;
					btnTest.Top = btnfirst.Top;

					btnfirst.Visible = true;
					btnfirst.Left = btnread.Left + btnread.Width + 2;

					btnTest.Visible = true;
					btnnext.Visible = true;
					btnread.Visible = true;
					btnLast.Visible = true;
					btnExtra.Visible = true;
					btnPrev.Visible = true;
					btnsimu.Visible = true;
					textBox1.Visible = true;
					btnExit.Visible = true;
					txtTime.Visible = true;
					txtPos.Visible = true;
					label9.Visible = true;

				 
				}
				else
				{
					debugheight = 0;
					// btnfirst is moved off to the left at -100 rather than hidden, unlike the
					// other debug controls.
					btnfirst.Left = -100;
					btnnext.Visible = false;
					btnread.Visible = false;
					btnLast.Visible = false;
					btnExtra.Visible = false;
					btnPrev.Visible = false;
					textBox1.Visible = false;
					btnTest.Visible = false;
					btnsimu.Visible = false;
					btnExit.Visible = false;
					txtTime.Visible = false;
					txtPos.Visible = false;
					label9.Visible = false;
				}
				#endregion
				// xnactl gets panel1's height less every bar, panel and strip stacked with it;
				// each hidden one counts as 0 because its height was set to 0 above.
				xnactl.Height = panel1.Height - pnlNavbar.Height - pnlHeadingbar.Height - pnBooms.Height - pnPlayback.Height - debugheight;
				xnactl.Top = pnPlayback.Height + pnBooms.Height + topFreePixelGap + debugheight;
				// Alignment 1 puts the navbar just under the boom strip with the heading bar under
				// it; alignment 0 puts them below xnactl; any other value leaves the navbar top
				// unchanged.
				switch (Setup.navbaralignment)
				{
					case 1:
						pnlNavbar.Top = pnBooms.Top + pnBooms.Height;
						pnlHeadingbar.Top = pnlNavbar.Top + pnlNavbar.Height;
						break;
					case 0:
						pnlNavbar.Top = xnactl.Top + xnactl.Height;
						pnlHeadingbar.Top = pnlNavbar.Top + pnlNavbar.Height;
						break;
				}
	
				setbtnTouch(false);
				grpHandWanding.Visible = false;
				// GPS info mode gives panel1 three quarters of the form width in integer steps,
				// e.g. 1023 / 4 * 3 = 765, and lines up the GPS and serial-line labels in a column
				// 20 pixels right of xnactl.
				if (mnuGPSInfo1.Checked)
				{
					mnuhandwanding.Checked = false;
					panel1.Width = this.Width / 4 * 3;
					xnactl.Width = panel1.Width;
					if (pnlHeight.Visible) xnactl.Width = panel1.Width - pnlHeight.Width;
					lblGPS1.Left = xnactl.Left + xnactl.Width + 20;
					lblGPS2.Left = lblGPS1.Left;
					lblGPS3.Left = lblGPS1.Left;
					lblGPS4.Left = lblGPS1.Left;
					lblGPS5.Left = lblGPS1.Left;
					lblGPS6.Left = lblGPS1.Left;
					lblGPS7.Left = lblGPS1.Left;
					lblGPS8.Left = lblGPS1.Left;
					lblGPS9.Left = lblGPS1.Left;
					lblGPS10.Left = lblGPS1.Left;
					lblGPS11.Left = lblGPS1.Left;
					lblGPS12.Left = lblGPS1.Left;
					lblGPS13.Left = lblGPS1.Left;
					lblCTS.Left = lblGPS1.Left;
					lblDCD.Left = lblGPS1.Left;
					lblDSR.Left = lblGPS1.Left;
					lblRI.Left = lblGPS1.Left;
					txtSatdata.Left = lblGPS1.Left;
					// The satellite text box starts just below the last status label and stretches
					// to 5 pixels above panel1's bottom.
					txtSatdata.Top = lblRI.Top + lblGPS1.Height + 3;
					txtSatdata.Height = panel1.Height - txtSatdata.Top - 5;

					btnAutoLeft.Visible = false;
					btnAutoRight.Visible = false;
					txtVelocity.Visible = false;
					txtSteps.Visible = false;
					btnAutoStop.Visible = false;
				}
				else
				{
					// The touch button column is used only on a touch screen while no shapefile,
					// hand wanding or file split mode is checked.
					if (Setup.touchscreen == 1 && !mnucreateShapefileManually.Checked && !mnucreateShapefilePOINTS.Checked && !mnuhandwanding.Checked && !mnuFileSplit.Checked)
					{
						#region configure
						// ct counts every enabled touch button; the row height and the choice to
						// build the column at all both depend on it.
						int ct = 0;
						if (Setup.touchF2 == 1) ct = ct + 1;
						if (Setup.touchAutosteer == 1) ct = ct + 1;
						if (Setup.touchNudgeL == 1) ct = ct + 1;
						if (Setup.touchNudgeR == 1) ct = ct + 1;
						if (Setup.touchF4 == 1) ct = ct + 1;
						if (Setup.touch2D3D == 1) ct = ct + 1;
						if (Setup.touchN == 1) ct = ct + 1;
						if (Setup.touchF5 == 1) ct = ct + 1;
						if (Setup.touchF6 == 1) ct = ct + 1;
						if (Setup.touchF7 == 1) ct = ct + 1;
						if (Setup.touchF8 == 1) ct = ct + 1;
						if (Setup.touchA > 0) ct = ct + 1;
						if (Setup.touchB > 0) ct = ct + 1;
						if (Setup.touchF9 == 1) ct = ct + 1;
						if (Setup.touchAB45 == 1) ct = ct + 1;
						if (Setup.touchAB135 == 1) ct = ct + 1;
						if (Setup.touchF10 == 1) ct = ct + 1;
						if (Setup.touchF11 == 1) ct = ct + 1;
						if (Setup.touchQ == 1) ct = ct + 1;
						if (Setup.touchW == 1) ct = ct + 1;
						if (Setup.touchE == 1) ct = ct + 1;
						if (Setup.touchR == 1) ct = ct + 1;
						if (Setup.touchK == 1) ct = ct + 1;
						if (Setup.touchspace == 1) ct = ct + 1;
						if (Setup.touchC == 1) ct = ct + 1;
						if (Setup.touchX == 1) ct = ct + 1;
						if (Setup.touchShiftF5 == 1) ct = ct + 1;
						if (Setup.deletemarkedpoint == 1) ct = ct + 1;
						if (Setup.touchNextAB == 1) ct = ct + 1;
						if (Setup.touchT == 1) ct = ct + 1;
						if (Setup.touchNextABLine == 1) ct = ct + 1;
						if (Setup.touchPrevABLine == 1) ct = ct + 1;
						if (Setup.touchMaxScreen == 1) ct = ct + 1;
						// A touch Start button replaces the toolbar Start and Stop buttons.
						// Without it, the toolbar shows Start when stopped or not started with GPS
						// connected, Stop when started, and leaves both unchanged otherwise.
						if (Setup.touchStart == 1) 
						{
							ct = ct + 1;
							tbStart1.Visible = false;
							tbStop1.Visible = false;
						}
						else
						{
							if ((Stopped || !Started) && JHGPS.gpsconnected)
							{
								tbStart1.Visible = true;
								tbStop1.Visible = false;
							}
							else
							{
								if (Started)
								{
									tbStart1.Visible = false;
									tbStop1.Visible = true;
								}
							}
						}
						// Each enabled touch zoom button hides the toolbar zoom button and its
						// separator, so each action appears in only one place.
						if (Setup.touchZoomIn == 1)
						{
							ct = ct + 1;
							tbZoomIn1.Visible = false;
							toolStripSeparator2.Visible =false;
						}
						else
						{
							tbZoomIn1.Visible = true;
							toolStripSeparator2.Visible = true; 
						}
						if (Setup.touchZoomOut == 1)
						{
							ct = ct + 1;
							tbZoomOut.Visible = false;
							toolStripSeparator3.Visible = false;
						}
						else
						{
							tbZoomOut.Visible = true;
							toolStripSeparator3.Visible = true;
						}
						if (Setup.touchF3 == 1)
							ct = ct + 1;
						#endregion
						// The ct check keeps the row-height division below from dividing by zero
						// when no touch button is enabled.
						if (ct > 0)
						{
							#region layout button panel
							int empty_pixel_between_buttons = 1;
							// The button column takes touchwidthinpercent of the client width,
							// twice that in two-column mode, e.g. 1200 * (100 - 10) / 100 = 1080
							// for the map and 120 for the buttons.
							panel1.Width = r.Width * (100 - Setup.touchwidthinpercent) / 100;
							if (Setup.touch2columns == 1)
								panel1.Width = r.Width * (100 - 2 * Setup.touchwidthinpercent) / 100;
							xnactl.Width = panel1.Width;
							if (pnlHeight.Visible) xnactl.Width = panel1.Width - pnlHeight.Width;
							int t = panel1.Top;
							// Each button gets an equal share of panel1's height; in two columns
							// the rows are half the count rounded up, e.g. 7 buttons give 4 rows,
							// so 527 / 4 = 131.
							int h = panel1.Height / ct;
							if (Setup.touch2columns == 1)
							{
								double z = ct;
								z = z / 2;
								z = System.Math.Ceiling(z);
								h = (int)(panel1.Height / z);
							}
							// w is the column's full width, halved per button in two-column mode,
							// e.g. 240 becomes 120.
							int w = r.Width - panel1.Width;
							int l = xnactl.Left + xnactl.Width;
							// With buttons on the left, the column starts at xnactl's left edge
							// and panel1 moves right by the column width.
							if (Setup.ButtonsOnLeft == 1)
							{
								l = xnactl.Left;
								panel1.Left = l + w;
							}
							if (Setup.touch2columns == 1)
								w = w / 2;

							// Buttons are placed in the order of these blocks, which differs from
							// the counting order above; each setcontrol call returns the top used
							// for the next button.
							if (Setup.touchF2 == 1)
							{
								t = setcontrol(btntouchF2, t, l, w, h, ref empty_pixel_between_buttons);
								// The image depends on whether the ON/OFF status text contains the
								// localised "OFF" string.
								if (toolStripStatusONOFF.Text.IndexOf(Setup.Getrmstring("OFF", "OFF")) > -1)
								{
									btntouchF2.Image = imageListIcon.Images[38];
								} 
								else 
								{
									btntouchF2.Image = imageListIcon.Images[37];
								} 
							}
							if (Setup.touchT == 1)
							{
								t = setcontrol(btntouchT, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchT.Image = imageListIcon.Images[36];						
							}
							if (Setup.touchF5 == 1)
							{
								t = setcontrol(btntouchF5, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF5.Image = imageListIcon.Images[19];
							}

							if (Setup.touchF4 == 1)
							{
								t = setcontrol(btntouchF4, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF4.Image = imageListIcon.Images[35];
							}
							if (Setup.touchMaxScreen == 1)
							{
								t = setcontrol(btntouchMaxScreen, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchMaxScreen.Image = imageListIcon.Images[40];
							}
							if (Setup.touch2D3D == 1)
							{
								t = setcontrol(btntouch2D3D, t, l, w, h, ref empty_pixel_between_buttons);
								btntouch2D3D.Image = imageListIcon.Images[0];
							}

							if (Setup.touchF6 == 1)
							{
								t = setcontrol(btntouchF6, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF6.Image = imageListIcon.Images[21];
							}
							if (Setup.touchF7 == 1)
							{
								t = setcontrol(btntouchF7, t, l, w, h, ref empty_pixel_between_buttons);
								// For device 4, 13 or 16 the image follows opmode 3 or 2, and any
								// other opmode leaves the image as it was; other devices always
								// get the same image.
								if (equipment.selequip.device == 4 || equipment.selequip.device == 13 || equipment.selequip.device ==16)
								{
									if (Setup.opmode == 3) btntouchF7.Image = imageListIcon.Images[24];
									if (Setup.opmode == 2) btntouchF7.Image = imageListIcon.Images[12];
								}
								else
									btntouchF7.Image = imageListIcon.Images[2];
							}
							if (Setup.touchF8 == 1)
							{
								t = setcontrol(btntouchF8, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF8.Image = imageListIcon.Images[3];
							}
							if (Setup.touchF9 == 1)
							{
								t = setcontrol(btntouchF9, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF9.Image = imageListIcon.Images[33];
							}
							if (Setup.touchF10 == 1)
							{
								t = setcontrol(btntouchF10, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF10.Image = imageListIcon.Images[32];
							}
							if (Setup.touchAB45 == 1)
							{
								t = setcontrol(btntouchAB45, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchAB45.Image = imageListIcon.Images[43];
							}
							if (Setup.touchAB135 == 1)
							{
								t = setcontrol(btntouchAB135, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchAB135.Image = imageListIcon.Images[44];
							}
							if (Setup.touchF11 == 1)
							{
								t = setcontrol(btntouchF11, t, l, w, h, ref empty_pixel_between_buttons);
								// A grid size of exactly 200 selects a different image from any
								// other grid size.
								if (Draw2D.gridmeter != 200)
								{
									btntouchF11.Image = imageListIcon.Images[27];
								}
								else btntouchF11.Image = imageListIcon.Images[28];
							}
							if (Setup.touchspace == 1)
							{
								t = setcontrol(btntouchspace, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchspace.Image = imageListIcon.Images[4];
							}
							if (Setup.touchN == 1)
							{
								t = setcontrol(btntouchN, t, l, w, h, ref empty_pixel_between_buttons);
								if (Setup.Nightmode == 1)
								{
									btntouchN.Image = imageListIcon.Images[22];
								}
								else btntouchN.Image = imageListIcon.Images[13];
							}
                            if (Setup.deletemarkedpoint == 1)
                            {
								chkDelete.Visible = true;
                                t = setcontrol(btndeletemarkedpoint, t, l, w, h, ref empty_pixel_between_buttons);
								btndeletemarkedpoint.Image = imageListIcon.Images[6];
                                // The delete check box is centred vertically on its button, a
                                // quarter of the way across, and brought to the front so the
                                // button does not cover it.
                                chkDelete.Top = btndeletemarkedpoint.Top + btndeletemarkedpoint.Height / 2 - chkDelete.Height / 2;
                                chkDelete.Left = btndeletemarkedpoint.Left + btndeletemarkedpoint.Width / 4; 
                                chkDelete.BringToFront();

                            }
							else chkDelete.Visible = false;
							if (Setup.touchQ == 1)
							{
								t = setcontrol(btntouchQ, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchQ.Image = imageListIcon.Images[9];
							}
							if (Setup.touchAutosteer == 1)
							{
								t = setcontrol(btntouchAutosteer, t, l, w, h, ref empty_pixel_between_buttons);
								
							}
							if (Setup.touchNudgeL == 1)
							{
								t = setcontrol(btntouchNudgeL, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchNudgeL.Image = imageListIcon.Images[17];
							}
							if (Setup.touchNudgeR == 1)
							{
								t = setcontrol(btntouchNudgeR, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchNudgeR.Image = imageListIcon.Images[18];
							}
							if (Setup.touchW == 1)
							{
								t = setcontrol(btntouchW, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchW.Image = imageListIcon.Images[10];						
							}
							if (Setup.touchE == 1)
							{
								t = setcontrol(btntouchE, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchE.Image = imageListIcon.Images[31];
							}
							if (Setup.touchR == 1)
							{
								t = setcontrol(btntouchR, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchR.Image = imageListIcon.Images[11];
							}
							if (Setup.touchStart == 1)
							{
								t = setcontrol(btntouchStart, t, l, w, h, ref empty_pixel_between_buttons);
								// The Start button image shows whether logging is started.
								if (Started) btntouchStart.Image = imageListIcon.Images[30];
								else btntouchStart.Image = imageListIcon.Images[29];
							}
							if (Setup.touchA > 0)
							{
								t = setcontrol(btntouchA, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchA.Image = imageListIcon.Images[1];
							}
							// touchB value 1 and value 2 place the same button with different
							// images.
							if (Setup.touchB == 1)
							{
								t = setcontrol(btntouchB, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchB.Image = imageListIcon.Images[5];
							}
							if (Setup.touchB == 2)
							{
								t = setcontrol(btntouchB, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchB.Image = imageListIcon.Images[39];
							}
							if (Setup.touchC == 1)
							{
								t = setcontrol(btntouchC, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchC.Image = imageListIcon.Images[34];
							}
							if (Setup.touchX == 1)
							{
								t = setcontrol(btntouchX, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchX.Image = imageListIcon.Images[23];
							}
							if (Setup.touchNextAB == 1)
							{
								t = setcontrol(btntouchNextAB, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchNextAB.Image = imageListIcon.Images[41];
							}
							if (Setup.touchNextABLine == 1)
							{
								t = setcontrol(btntouchNextABLine, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchNextABLine.Image = imageListIcon.Images[16];
							}
							if (Setup.touchPrevABLine == 1)
							{
								t = setcontrol(btntouchPrevABLine, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchPrevABLine.Image = imageListIcon.Images[42];
							}
							if (Setup.touchShiftF5 == 1)
							{
								t = setcontrol(btntouchShiftF5, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchShiftF5.Image = imageListIcon.Images[20];
							}
							if (Setup.touchZoomIn == 1)
							{
								t = setcontrol(btntouchIn, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchIn.Image = imageListIcon.Images[25];
							}
							if (Setup.touchZoomOut == 1)
							{
								t = setcontrol(btntouchOut, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchOut.Image = imageListIcon.Images[26];
							}
							if (Setup.touchF3 == 1)
							{
								t = setcontrol(btntouchF3, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchF3.Image = imageListIcon.Images[14];
							}
							if (Setup.touchK == 1)
							{
								t = setcontrol(btntouchK, t, l, w, h, ref empty_pixel_between_buttons);
								btntouchK.Image = imageListIcon.Images[15];
							}
							#endregion
						}
					}
					else
					{
						#region basic tools
						// Without touch buttons, the toolbar shows Start or Stop from the started
						// state only while GPS is connected, and hides both otherwise.
						if (JHGPS.gpsconnected)
						{
							if (!Started)
							{
								tbStart1.Visible = true;
								tbStop1.Visible = false;
							}
							else
							{
								tbStart1.Visible = false;
								tbStop1.Visible = true;
							}
						}
						else
						{
							tbStart1.Visible = false;
							tbStop1.Visible = false;
						}
						tbZoomOut.Visible = true;
						tbZoomIn1.Visible = true;
						#endregion
						// The side-panel modes below are checked in order and only the first
						// checked one is laid out; each takes five sixths of the form width, e.g.
						// 1200 / 6 * 5 = 1000, leaving 1200 - 1000 - 35 = 165 for its group.
						if (mnuFileSplit.Checked)
						{
							panel1.Width = this.Width / 6 * 5;
							xnactl.Width = panel1.Width;
							grpFileSplit.Width = this.Width - xnactl.Width - 35;
							grpFileSplit.Left = xnactl.Left + xnactl.Width + 5;
							grpFileSplit.Top = panel1.Top + 10;
							grpFileSplit.Height = xnactl.Height;
							// The group is as tall as xnactl plus the visible boom strip and
							// navbar, so it spans the whole stack beside the map.
							if (pnBooms.Visible) grpFileSplit.Height = grpFileSplit.Height + pnBooms.Height;
							if (pnlNavbar.Visible) grpFileSplit.Height=grpFileSplit.Height + pnlNavbar.Height;
							
							grpFileSplit.Visible = true;
						}
						else
						{
							if (mnuMouseShape.Checked)
							{
								grpMouseShape.Visible = true;
								// Mouse shape mode keeps three quarters of the client width for
								// the map and puts its group 20 pixels to the right.
								panel1.Width = r.Width / 4 * 3;
								xnactl.Width = panel1.Width;
								grpMouseShape.Left = xnactl.Left + xnactl.Width + 20;
								grpMouseShape.Top = panel1.Top;
							}
							else
							{
								grpMouseShape.Visible = false;
								if (mnucreateShapefileManually.Checked)
								{
									grpShapeWizard.Text = Setup.Getrmstring("Shapefile", "Shapefile")+" "+Setup.Getrmstring("Polygon","POLYGON");
									grpShapeWizard.Visible = true;
									panel1.Width = this.Width / 6 * 5;
									xnactl.Width = panel1.Width;
									grpShapeWizard.Width = this.Width - xnactl.Width - 35;
									grpShapeWizard.Left = xnactl.Left + xnactl.Width + 5;
									grpShapeWizard.Top = panel1.Top + 10;
									grpShapeWizard.Height = xnactl.Height;
									if (pnBooms.Visible) grpShapeWizard.Height = grpShapeWizard.Height + pnBooms.Height;
									if (pnlNavbar.Visible) grpShapeWizard.Height = grpShapeWizard.Height + pnlNavbar.Height;
									btnStopShape.Enabled = false;
									lblShapeInfo.Text = Setup.Getrmstring("GoClock", "Go clockwise");
									// Turning on the polygon wizard unchecks point mode, so only
									// one shapefile group is shown.
									mnucreateShapefilePOINTS.Checked = false;
									grpShapePoint.Visible = false;

								}
								else
								{
									if (mnucreateShapefilePOINTS.Checked)
									{
										grpShapeWizard.Visible = false;
										grpShapePoint.Text = Setup.Getrmstring("Shapefile", "Shapefile") + " " + Setup.Getrmstring("Points","POINTS");
										grpShapePoint.Visible = true;
										panel1.Width = this.Width / 6 * 5;
										xnactl.Width = panel1.Width;
										grpShapePoint.Width = this.Width - xnactl.Width - 35;
										grpShapePoint.Left = xnactl.Left + xnactl.Width + 5;
										grpShapePoint.Top = panel1.Top + 10;
										grpShapePoint.Height = xnactl.Height;
										if (pnBooms.Visible) grpShapePoint.Height = grpShapePoint.Height + pnBooms.Height;
										if (pnlNavbar.Visible) grpShapePoint.Height = grpShapePoint.Height + pnlNavbar.Height;

									}
									else
									{
										if (mnuhandwanding.Checked)
										{
											grpHandWanding.Visible = true;
                                            // Hand wanding leaves 110 pixels for its group on
                                            // forms under 800 pixels wide, and otherwise takes
                                            // nbytes off the client width.
                                            if (this.Width < 800)
                                            {
                                                panel1.Width = r.Width - 110;
                                            }
                                            else
                                            {
                                                panel1.Width = r.Width - nbytes;
                                            }
											xnactl.Width = panel1.Width;
											// The hand-wanding group is disabled while GPS is
											// connected but not started, and enabled in every
											// other state.
											if (JHGPS.gpsconnected && !Started)
											{
												grpHandWanding.Enabled=false;
											}
											else
											{
												grpHandWanding.Enabled=true;
											}
											grpHandWanding.Width = this.Width - xnactl.Width - 18;
											grpHandWanding.Left = xnactl.Left + xnactl.Width + 3;
											grpHandWanding.Top = panel1.Top + 10;
											grpHandWanding.Height = xnactl.Height;
											if (pnBooms.Visible) grpHandWanding.Height = grpHandWanding.Height + pnBooms.Height;
											if (pnlNavbar.Visible) grpHandWanding.Height = grpHandWanding.Height + pnlNavbar.Height;
											float fntsize = 9.75f;
											System.Drawing.FontStyle fstyle = FontStyle.Regular;
											fstyle = System.Drawing.FontStyle.Bold;
											// A bold 9.75-point Tahoma font is built first and
											// replaced with Segoe UI when the OS major version is
											// above 5.
											System.Drawing.Font ffont = new System.Drawing.Font("Tahoma", fntsize, fstyle);
											if (System.Environment.OSVersion.Version.Major > 5)
											{
												ffont = new System.Drawing.Font("Segoe UI", fntsize, fstyle);
											}
											grpHandWanding.Font = ffont;
											chkHandwandDrawmode.Font = ffont;
                                            // Both hand buttons copy pnSize's width as it is here,
                                            // before pnSize is resized in the branches below.
                                            btnHandSave.Width = pnSize.Width;
                                            btnHandUndo.Width = btnHandSave.Width;
											lblCounter.Font = ffont;
											int pnw3 = 3;
											// A group narrower than 130 pixels gets the compact
											// layout with smaller swatches, 2-pixel spacing and
											// tighter vertical gaps; otherwise 20-pixel swatches
											// and 3-pixel spacing are used.
											if (grpHandWanding.Width < 130)
											{
												fstyle = System.Drawing.FontStyle.Regular;
												fntsize = 8.25f;
												
												pnColorSel.Width = 90;
												pnSizeF.Width = 90;
												pnSize.Width = 90;
												pnSize1.Width = 5;
												pnSize2.Width = 15;
												pnSize3.Width = 25;
												pnSize4.Width = 40;
												pnSize5.Width = 55;
												pnSize6.Width = 70;
												pnColor1.Width = 15;
												pnw3 = 2;

												pnSColor1.Top = pnColor1.Top + pnColor1.Width + 3;
												pnColor1.Left = 5;
												label8.Top = pnSColor1.Top + pnSColor1.Height + 8;
												pnSizeF.Top = label8.Top + label8.Height + 5;
												pnSize.Top = pnSizeF.Top + pnSizeF.Height + 5;
												lblCounter.Top = pnSize.Top + pnSize.Height + 5;
												btnHandUndo.Top = lblCounter.Top + lblCounter.Height + 5;
												btnHandSave.Top = btnHandUndo.Top + btnHandUndo.Height + 5;
											}
											else
											{
												pnColorSel.Width = 112;
												pnSizeF.Width = 112;
												pnSize.Width = 112;
												pnSize1.Width = 5;
												pnSize2.Width = 15;
												pnSize3.Width = 35;
												pnSize4.Width = 50;
												pnSize5.Width = 75;
												pnSize6.Width = 95;
												pnColor1.Width = 20;

												pnSColor1.Top = pnColor1.Top + pnColor1.Height + 5;
												pnColor1.Left = 8;
												label8.Top = pnSColor1.Top + pnSColor1.Height + 10;
												pnSizeF.Top = label8.Top + label8.Height + 5;
												pnSize.Top = pnSizeF.Top + pnSizeF.Height + 5;
												lblCounter.Top = pnSize.Top + pnSize.Height + 5;
												btnHandUndo.Top = lblCounter.Top + lblCounter.Height + 10;
												btnHandSave.Top = btnHandUndo.Top + btnHandUndo.Height + 10;
											}
											// Every colour swatch is a square the size of the
											// first swatch's width, so a change there resizes the
											// whole palette.
											pnColor1.Height = pnColor1.Width; 
											pnColor2.Height = pnColor1.Width; 
											pnColor3.Height = pnColor1.Width; 
											pnColor4.Height = pnColor1.Width; 
											pnColor5.Height = pnColor1.Width; 
											pnColor2.Width = pnColor1.Width;
											pnColor3.Width = pnColor1.Width;
											pnColor4.Width = pnColor1.Width;
											pnColor5.Width = pnColor1.Width;

											pnSColor1.Height = pnColor1.Width;
											pnSColor2.Height = pnColor1.Width;
											pnSColor3.Height = pnColor1.Width;
											pnSColor4.Height = pnColor1.Width;
											pnSColor5.Height = pnColor1.Width;
											pnSColor1.Width = pnColor1.Width;
											pnSColor2.Width = pnColor1.Width;
											pnSColor3.Width = pnColor1.Width;
											pnSColor4.Width = pnColor1.Width;
											pnSColor5.Width = pnColor1.Width;

											pnSColor2.Top = pnSColor1.Top;
											pnSColor3.Top = pnSColor1.Top;
											pnSColor4.Top = pnSColor1.Top;
											pnSColor5.Top = pnSColor1.Top;

											// Swatches are placed left to right one swatch width
											// plus pnw3 apart, e.g. with left 8, width 20 and gap
											// 3 they start at 8, 31, 54, 77 and 100.
											pnColor2.Left = pnColor1.Left + pnColor1.Width + pnw3;
											pnColor3.Left = pnColor2.Left + pnColor1.Width + pnw3;
											pnColor4.Left = pnColor3.Left + pnColor1.Width + pnw3;
											pnColor5.Left = pnColor4.Left + pnColor1.Width + pnw3;

											pnSColor1.Left = pnColor1.Left;
											pnSColor2.Left = pnColor1.Left + pnColor1.Width + pnw3;
											pnSColor3.Left = pnColor2.Left + pnColor1.Width + pnw3;
											pnSColor4.Left = pnColor3.Left + pnColor1.Width + pnw3;
											pnSColor5.Left = pnColor4.Left + pnColor1.Width + pnw3;

											// The colour selector is made wide enough to reach the
											// right edge of the last second-row swatch, and the
											// size panels and hand controls take that width and
											// the first swatch's left edge.
											pnColorSel.Width = pnSColor5.Left + pnColor1.Width - pnColorSel.Left;
											pnSize.Width = pnColorSel.Width;
											pnSizeF.Width = pnColorSel.Width;
											pnSize.Left = pnColor1.Left;
											pnSizeF.Left = pnColor1.Left;
											pnColorSel.Left = pnColor1.Left;
											chkHandwandDrawmode.Left = pnColor1.Left;
											btnHandSave.Left = pnColor1.Left;
											btnHandUndo.Left = pnColor1.Left;
											lblCounter.Left = pnColor1.Left;

										}
									}
								}
							}
						}
					}
				}

				// Writes the form, panel1 and xnactl positions and widths to the console on each
				// layout.
				Console.WriteLine("=====================");
				Console.WriteLine("this left/width=" + this.Left + " ," + this.Width);
				Console.WriteLine("panel1.left/width=" + panel1.Left + " ," + panel1.Width);
				Console.WriteLine("xnactl.left/width=" + xnactl.Left + " ," + xnactl.Width);
				// The navbar spans xnactl plus the height column when that is visible, and the
				// boom strip and heading bar copy its width.
				pnlNavbar.Width = xnactl.Width;
				if (pnlHeight.Visible)
				{
					pnlNavbar.Width = xnactl.Width + pnlHeight.Width;
				}	
				pnBooms.Width = pnlNavbar.Width;
				pnlHeadingbar.Width = pnlNavbar.Width;
				// The right-side labels are aligned 5 pixels in from the right edge of their bars.
				lblHeading2.Left = pnlHeadingbar.Width - lblHeading2.Width - 5;
				// The heading bar is always put 1 pixel below the navbar, replacing the top set in
				// the alignment switch.
				pnlHeadingbar.Top = pnlNavbar.Top + pnlNavbar.Height+1;
				lblLineNo.Left = pnlNavbar.Width - lblLineNo.Width - 5;
				// Repaints the form and every visible bar so the new layout is drawn at once.
				Invalidate();
				if (Setup.navbaralignment > -1) pnlNavbar.Invalidate();
				if (Setup.headingbaralignment > -1) pnlHeadingbar.Invalidate();
				if (Setup.RFenabled == 1)
				{
					pnlHeight.Visible = true;
					pnlHeight.Enabled = true;
					pnlHeight.Invalidate();
				}
				pnBooms.Invalidate();
			}
			catch (Exception er)
			{
				// Any exception is logged with the method name and stack trace and not rethrown,
				// so a failed pass leaves the layout partly updated.
				error.log("resize() " + er.Message + er.StackTrace);
			}
		}
	
	}

}

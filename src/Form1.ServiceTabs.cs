/*
 * Gives the service grids of the main form type-to-find keyboard search, custom-painted column
 * headers, two drawn tabs that switch between the all-services and custom-services views, and the
 * form's startup work. The KeyDown handlers have two modes, chosen by allServiceSorted and
 * customServiceSorted, which the header-click and tab-click handlers set. Sorted mode cycles
 * through adjacent rows that begin with the pressed key, using sortedKeyIndex,
 * sortedDefaultKeyIndex and initialKeyIndex. Display-order mode hands off to
 * SearchGridInDisplayOrder, which walks forward through the nonSorted indices and wraps at the
 * end. All of these index fields are shared by both grids, so every tab switch resets them before
 * the user searches.
 */
using System;
using System.Management;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.IO;
namespace ServiceManager
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Selects the next row whose name starts with the pressed key's name, for example "S" for
		/// the S key. In sorted mode, repeated presses step through a run of matching rows and then
		/// return to the first one.
		/// </summary>
		private void allservicedatagrid_KeyDown(object sender, KeyEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			bool check = false;
			try
			{
				// Sorted mode relies on names with the same first letter sitting in adjacent rows.
				if (allServiceSorted == true)
				{
					// If the row where the last run began doesn't match, this is a new letter, so
					// the search looks for the first matching row and makes it the new run start.
					if (dgv.Rows[sortedDefaultKeyIndex].Cells[0].Value.ToString().StartsWith(e.KeyCode.ToString()) == false)
					{
						// The loop is bounded by the focused server's servicenumber, not by the
						// grid's RowCount.
						for (int i = 0; i < ((ServiceDetails)(allServiceHashTable[focusedServer])).servicenumber; i++)
						{
							if (dgv.Rows[i].Cells[0].Value.ToString().StartsWith(e.KeyCode.ToString()) == true)
							{
								sortedKeyIndex = i;
								sortedDefaultKeyIndex = sortedKeyIndex;
								initialKeyIndex = sortedDefaultKeyIndex;
								break;
							}
							else if (i == ((ServiceDetails)(allServiceHashTable[focusedServer])).servicenumber - 1)
							{
								// No row matches. check stays true, so the selection and all
								// indices are left unchanged.
								check = true;
							}
						}
						if (check == false)
						{
							for (int p = 0; p < dgv.SelectedRows.Count; p++)
							{
								dgv.SelectedRows[p].Selected = false;
							}
							dgv.FirstDisplayedScrollingRowIndex = sortedKeyIndex;
							// The post-increment leaves sortedKeyIndex on the row after the
							// selected one, which the next press of the same key will try.
							dgv.Rows[(sortedKeyIndex)++].Selected = true;

						}
					}
					else
					{
						// The run reached the end of the grid, so the search returns to the first
						// match.
						if (sortedKeyIndex >= this.allservicedatagrid.RowCount)
						{
							sortedDefaultKeyIndex = initialKeyIndex;
							sortedKeyIndex = sortedDefaultKeyIndex;
						}
						for (int p = 0; p < dgv.SelectedRows.Count; p++)
						{
							dgv.SelectedRows[p].Selected = false;
						}
						if (dgv.Rows[sortedKeyIndex].Cells[0].Value.ToString().StartsWith(e.KeyCode.ToString()))
						{
							// Visible rows are computed as (grid height - header height) / height
							// of row 1. For example, (300 - 23) / 22 = 12. When the selection is a
							// full page below the scroll anchor, the anchor moves down to the
							// selection.
							if (sortedKeyIndex - sortedDefaultKeyIndex == (allservicedatagrid.Height - allservicedatagrid.ColumnHeadersHeight) / allservicedatagrid.Rows[1].Height)
							{
								sortedDefaultKeyIndex = sortedKeyIndex;
							}
							dgv.FirstDisplayedScrollingRowIndex = sortedDefaultKeyIndex;
							dgv.Rows[(sortedKeyIndex)++].Selected = true;
						}
						else
						{
							// The run of matching rows has ended, so the selection wraps back to
							// initialKeyIndex, the first match of this letter. For example, with
							// S-rows 5 to 7, the presses select 5, 6, 7 and then 5 again.
							if (initialKeyIndex != sortedDefaultKeyIndex)
							{
								sortedDefaultKeyIndex = initialKeyIndex;
							}
							sortedKeyIndex = sortedDefaultKeyIndex;
							dgv.FirstDisplayedScrollingRowIndex = sortedDefaultKeyIndex;
							dgv.Rows[(sortedKeyIndex)++].Selected = true;
						}
					}
				}
				if (allServiceSorted == false)
				{
					SearchGridInDisplayOrder(nonSortedKeyIndex, nonSortedDefaultKeyIndex, allservicedatagrid, e.KeyCode.ToString(), 0, true);
				}
			}
			catch (Exception)
			{
				sortedDefaultKeyIndex = 0;
			}
		}
		/// <summary>
		/// Searches forward from the last match in display order, using only the nonSortedKeyIndex,
		/// nonSortedDefaultKeyIndex, countForSearch and lastKey fields, not its two index
		/// parameters. For example, with W-rows 3 and 20 and 12 visible rows, three presses select
		/// 3 (scrolled to 0), then 20 (scrolled to 20), then 3 again.
		/// </summary>
		private void SearchGridInDisplayOrder(int sortedKeyIndex, int sortedDefaultKeyIndex, DataGridView servicedatagrid, string keycode, int columncount, bool forallservice)
		{
			try
			{
				// The previous scan reached the last row after at least one match, so the search
				// restarts from the top.
				if (lastKey == true && countForSearch != 0)
				{
					nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
					countForSearch = 0;
					lastKey = false;
				}
				string serviceString;
				for (int i = nonSortedKeyIndex + 1; i < servicedatagrid.RowCount; i++)
				{
					// lastKey records that this scan has reached the final row.
					if (i == servicedatagrid.RowCount - 1)
					{
						lastKey = true;
					}
					if (!forallservice)
					{
						// In the custom grid, the first 10 characters of the cell are skipped
						// before the comparison.
						serviceString = servicedatagrid.Rows[i].Cells[columncount].Value.ToString().Substring(10);
					}
					else
					{
						serviceString = servicedatagrid.Rows[i].Cells[columncount].Value.ToString();
					}
					if (serviceString.StartsWith(keycode))
					{
						countForSearch++;
						// The previous match is kept so that, when possible, both it and the new
						// match stay in view.
						nonSortedDefaultKeyIndex = nonSortedKeyIndex;
						nonSortedKeyIndex = i;
						for (int p = 0; p < servicedatagrid.SelectedRows.Count; p++)
						{
							servicedatagrid.SelectedRows[p].Selected = false;
						}
						servicedatagrid.Rows[nonSortedKeyIndex].Selected = true;
						// If the gap to the previous match is more than one page of rows, the grid
						// scrolls to the new match. Otherwise it scrolls to the previous match, or
						// to the top if this is the first match.
						if (nonSortedKeyIndex - nonSortedDefaultKeyIndex > (servicedatagrid.Height - servicedatagrid.ColumnHeadersHeight) / servicedatagrid.Rows[1].Height)
						{
							servicedatagrid.FirstDisplayedScrollingRowIndex = nonSortedKeyIndex;
							break;
						}
						else if (nonSortedDefaultKeyIndex != -1)
						{
							servicedatagrid.FirstDisplayedScrollingRowIndex = nonSortedDefaultKeyIndex;
							break;
						}
						else
						{
							servicedatagrid.FirstDisplayedScrollingRowIndex = 0;
							break;
						}

					}
					else if (lastKey == true && countForSearch != 0)
					{
						// The end was reached with no further match but after earlier ones. The
						// recursive call resets the indices and selects the first match from the
						// top.
						SearchGridInDisplayOrder(nonSortedKeyIndex, nonSortedDefaultKeyIndex, servicedatagrid, keycode, columncount, forallservice);
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// A click on the column 0 header switches key search for the all-services grid to sorted
		/// mode. A click on any other header switches it to display-order mode, with -1 so scanning
		/// starts at row 0.
		/// </summary>
		private void allservicedatagrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				allServiceSorted = true;
				sortedKeyIndex = sortedDefaultKeyIndex = 0;
			}
			else
			{
				allServiceSorted = false;
				nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
			}
		}
		/// <summary>
		/// Works like the all-services handler, but for the custom grid, where column 1 is the
		/// sorted column.
		/// </summary>
		private void customservicedatagrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 1)
			{
				customServiceSorted = true;
				sortedKeyIndex = sortedDefaultKeyIndex = 0;
			}
			else
			{
				customServiceSorted = false;
				nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
			}
		}
		/// <summary>
		/// Works like allservicedatagrid_KeyDown, but matches on column 1 after skipping its first
		/// 10 characters, and scans up to RowCount.
		/// </summary>
		private void customservicedatagrid_KeyDown(object sender, KeyEventArgs e)
		{
			bool check = false;
			try
			{
				if (customServiceSorted == true)
				{
					string serviceString = customservicedatagrid.Rows[sortedDefaultKeyIndex].Cells[1].Value.ToString().Substring(10);
					if (serviceString.StartsWith(e.KeyCode.ToString()) == false)
					{
						for (int i = 0; i < customservicedatagrid.RowCount; i++)
						{
							serviceString = customservicedatagrid.Rows[i].Cells[1].Value.ToString().Substring(10);
							if (serviceString.StartsWith(e.KeyCode.ToString()) == true)
							{
								sortedKeyIndex = i;
								sortedDefaultKeyIndex = sortedKeyIndex;
								initialKeyIndex = sortedDefaultKeyIndex;
								break;
							}
							else if (i == customservicedatagrid.RowCount - 1)
							{
								check = true;
							}
						}
						if (check == false)
						{
							for (int p = 0; p < customservicedatagrid.SelectedRows.Count; p++)
							{
								customservicedatagrid.SelectedRows[p].Selected = false;
							}
							customservicedatagrid.FirstDisplayedScrollingRowIndex = sortedKeyIndex;
							customservicedatagrid.Rows[(sortedKeyIndex)++].Selected = true;

						}
					}
					else
					{
						if (sortedKeyIndex >= customservicedatagrid.RowCount)
						{
							sortedDefaultKeyIndex = initialKeyIndex;
							sortedKeyIndex = sortedDefaultKeyIndex;
						}
						for (int p = 0; p < customservicedatagrid.SelectedRows.Count; p++)
						{
							customservicedatagrid.SelectedRows[p].Selected = false;
						}
						serviceString = customservicedatagrid.Rows[sortedKeyIndex].Cells[1].Value.ToString().Substring(10);
						if (serviceString.StartsWith(e.KeyCode.ToString()))
						{
							if (sortedKeyIndex - sortedDefaultKeyIndex == (customservicedatagrid.Height - customservicedatagrid.ColumnHeadersHeight) / customservicedatagrid.Rows[1].Height)
							{
								sortedDefaultKeyIndex = sortedKeyIndex;
							}
							customservicedatagrid.FirstDisplayedScrollingRowIndex = sortedDefaultKeyIndex;
							customservicedatagrid.Rows[(sortedKeyIndex)++].Selected = true;
						}
						else
						{
							if (initialKeyIndex != sortedDefaultKeyIndex)
							{
								sortedDefaultKeyIndex = initialKeyIndex;
							}
							sortedKeyIndex = sortedDefaultKeyIndex;
							// Wrapping also clears the display-order indices, so a later switch to
							// display-order mode starts at row 0.
							nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
							customservicedatagrid.FirstDisplayedScrollingRowIndex = sortedDefaultKeyIndex;
							customservicedatagrid.Rows[(sortedKeyIndex)++].Selected = true;
						}
					}
				}
				if (customServiceSorted == false)
				{
					SearchGridInDisplayOrder(nonSortedKeyIndex, nonSortedDefaultKeyIndex, customservicedatagrid, e.KeyCode.ToString(), 1, false);
				}
			}
			catch (Exception)
			{
				sortedDefaultKeyIndex = 0;
			}
		}
		/// <summary>
		/// Header cells (RowIndex -1) get a vertical gradient, and then every part except the
		/// background is painted over it. Handled stops the grid from repainting the header over
		/// the gradient. The last row gets a line along its bottom edge. Any drawing error is
		/// ignored.
		/// </summary>
		private void allservicedatagrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				if (e.RowIndex == -1)
				{
					LinearGradientMode g = LinearGradientMode.Vertical;
					// The brush is disposed right after the fill.
					LinearGradientBrush b = new LinearGradientBrush(e.CellBounds, Color.FromArgb(231, 234, 241), Color.FromArgb(192, 201, 222), g);
					e.Graphics.FillRectangle(b, e.CellBounds);
					b.Dispose();
					e.Paint(e.ClipBounds, (DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground));
					e.Handled = true;
				}
				if (e.RowIndex == this.allservicedatagrid.RowCount - 1)
				{
					using (Pen pen = new Pen(Color.FromArgb(227, 232, 242))) e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom, e.CellBounds.Right, e.CellBounds.Bottom);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same header and last-row painting as allservicedatagrid_CellPainting, applied to the
		/// custom grid.
		/// </summary>
		private void customservicedatagrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				if (e.RowIndex == -1)
				{
					LinearGradientMode g = LinearGradientMode.Vertical;
					LinearGradientBrush b = new LinearGradientBrush(e.CellBounds, Color.FromArgb(231, 234, 241), Color.FromArgb(192, 201, 222), g);
					e.Graphics.FillRectangle(b, e.CellBounds);
					b.Dispose();
					e.Paint(e.ClipBounds, (DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon | DataGridViewPaintParts.Focus | DataGridViewPaintParts.SelectionBackground));
					e.Handled = true;
				}
				if (e.RowIndex == this.customservicedatagrid.RowCount - 1)
				{
					using (Pen pen = new Pen(Color.FromArgb(227, 232, 242))) e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom, e.CellBounds.Right, e.CellBounds.Bottom);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// Switches to the all-services view. If the tools panel is visible, its close timer is
		/// started. Then the tab flags are set, both tabs are repainted, the grid is reloaded for
		/// the focused server, and key search is reset.
		/// </summary>
		private void viewallservicepanel_Click(object sender, EventArgs e)
		{
			try
			{
				try { if (morefreetoolspanel.Visible == true) { panelclosetimer.Start(); } }
				catch { }
				allServiceSelected = true;
				customServiceSelected = false;
				viewallservicepanel.Invalidate();
				viewcustomservicepanel.Invalidate();
				allservicepanel.Show();
				customservicepanel.Hide();
				// With no server chosen yet, the key returned by
				// GettingLastKeyfromHashTable(false) becomes the focused server.
				if (focusedServer == null)
				{
					focusedServer = GettingLastKeyfromHashTable(false);
				}
				ClearAddRows(allservicedatagrid, focusedServer);
				SortDataGrid();
				// Key search restarts in sorted mode for both grids, with the display-order
				// indices at -1.
				allServiceSorted = true;
				customServiceSorted = true;
				sortedKeyIndex = 0;
				sortedDefaultKeyIndex = 0;
				nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
				tabcontrol2panel.Invalidate();
				// Row 0 is deselected so no row looks chosen before a key press. If this or any
				// earlier step throws, the rest is skipped silently.
				allservicedatagrid.Rows[0].Selected = false;
				allservicedatagrid.Focus();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Builds a tab outline: a 90-degree arc at the top-left from a 58x16 box, the top edge, a
		/// 90-degree arc at the top-right from a 52x62 box, and then straight right, bottom and
		/// left sides. The corners are arcs, and the bottom edge is flat.
		/// </summary>
		private static GraphicsPath DrawCurvedRectangle(Rectangle rect)
		{
			GraphicsPath gp = new GraphicsPath();
			gp.AddArc(new Rectangle(rect.X, rect.Y, 58, 16), 180, 90);
			gp.AddLine(new Point(rect.X + 15, rect.Y), new Point(rect.Width - 15, rect.Y));
			gp.AddArc(new Rectangle(rect.X + rect.Width - 50, rect.Y, 52, 62), 270, 90);
			gp.AddLine(new Point(rect.X + rect.Width, rect.Y + 15), new Point(rect.X + rect.Width, rect.Y + rect.Height));
			gp.AddLine(new Point(rect.X + rect.Width, rect.Y + rect.Height), new Point(rect.X, rect.Y + rect.Height));
			gp.AddLine(new Point(rect.X, rect.Y + rect.Height), new Point(rect.X, rect.Y + 15));
			return gp;
		}

		/// <summary>
		/// Paints both tab shapes on this panel's surface. The selected tab gets the light gradient
		/// and the other the darker one, and arcs are drawn in the pen that matches the state. If
		/// neither flag is set, only the pens and paths are created and disposed.
		/// </summary>
		private void viewallservicepanel_Paint(object sender, PaintEventArgs e)
		{
			// Each path starts 9 pixels left of and above the panel's Bounds, which are in the
			// parent's coordinates, and is 9 pixels larger in each dimension.
			GraphicsPath gp = DrawCurvedRectangle(new Rectangle(
			viewallservicepanel.Bounds.Left - 9, viewallservicepanel.Bounds.Top - 9,
			viewallservicepanel.Bounds.Width + 9, viewallservicepanel.Bounds.Height + 9));
			GraphicsPath gp1 = DrawCurvedRectangle(new Rectangle(
				viewcustomservicepanel.Bounds.Left - 9, viewcustomservicepanel.Bounds.Top - 9,
				viewcustomservicepanel.Bounds.Width + 9, viewcustomservicepanel.Bounds.Height + 9));
			Pen darkpen = new Pen(Color.FromArgb(215, 215, 215));
			Pen lightpen = new Pen(Color.FromArgb(174, 185, 213));
			Rectangle lightrect = new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 9,
				viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 9);
			if (allServiceSelected == true)
			{
				LinearGradientMode g = LinearGradientMode.Vertical;
				LinearGradientBrush lb = new LinearGradientBrush(
					new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 7,
					viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 7), Color.FromArgb(242, 244, 249), Color.FromArgb(234, 237, 244), g);
				e.Graphics.FillPath(lb, gp);
				e.Graphics.DrawArc(lightpen, new Rectangle(lightrect.X, lightrect.Y, 58, 16), 180, 90);
				e.Graphics.DrawArc(lightpen, new Rectangle(lightrect.X + lightrect.Width - 50, lightrect.Y, 52, 62), 270,
					90);
				LinearGradientBrush lb2 = new LinearGradientBrush(
				new Rectangle(viewcustomservicepanel.Bounds.Left - 7, viewcustomservicepanel.Bounds.Top - 7,
					viewcustomservicepanel.Bounds.Width + 7, viewcustomservicepanel.Bounds.Height + 7), Color.FromArgb(214, 217, 226), Color.FromArgb(163, 170, 190), g);
				e.Graphics.FillPath(lb2, gp1);
				// The handler gives this panel keyboard focus while it paints.
				viewallservicepanel.Focus();
				e.Graphics.DrawArc(darkpen, new Rectangle(0, 0, 4, 4), 180, 90);
				e.Graphics.DrawArc(darkpen, new Rectangle(viewallservicepanel.Width - 4, 0, 4, 4), 270, 90);
				lb.Dispose(); lb2.Dispose();
			}
			if (customServiceSelected == true)
			{
				LinearGradientMode g = LinearGradientMode.Vertical;
				LinearGradientBrush lb1 = new LinearGradientBrush(
					new Rectangle(viewcustomservicepanel.Bounds.Left - 7, viewcustomservicepanel.Bounds.Top - 7,
					viewcustomservicepanel.Bounds.Width + 7, viewcustomservicepanel.Bounds.Height + 7), Color.FromArgb(242, 244, 249), Color.FromArgb(234, 237, 244), g);
				e.Graphics.FillPath(lb1, gp1);
				e.Graphics.DrawArc(darkpen, new Rectangle(lightrect.X, lightrect.Y, 58, 16), 180, 90);
				e.Graphics.DrawArc(darkpen, new Rectangle(lightrect.X + lightrect.Width - 50, lightrect.Y, 52, 62), 270,
					90);
				LinearGradientBrush lb = new LinearGradientBrush(
					new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 7,
					viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 7), Color.FromArgb(214, 217, 226), Color.FromArgb(163, 170, 190), g);
				e.Graphics.FillPath(lb, gp);
				viewcustomservicepanel.Focus();
				e.Graphics.DrawArc(lightpen, new Rectangle(0, 0, 4, 4), 180, 90);
				e.Graphics.DrawArc(lightpen, new Rectangle(viewcustomservicepanel.Width - 4, 0, 4, 4), 270, 90);
				lb1.Dispose(); lb.Dispose();
			}
			// All pens, paths and brushes created here are disposed before the handler returns.
			gp.Dispose(); gp1.Dispose(); darkpen.Dispose(); lightpen.Dispose();
		}

		/// <summary>
		/// Paints for the custom tab's surface. When custom is selected, the path from the
		/// all-services bounds gets the light gradient and the custom path the dark one. When
		/// all-services is selected, the custom path gets the light gradient and the all-services
		/// path the dark one.
		/// </summary>
		private void viewcustomservicepanel_Paint(object sender, PaintEventArgs e)
		{
			GraphicsPath gp = DrawCurvedRectangle(new Rectangle(
			viewallservicepanel.Bounds.Left - 9, viewallservicepanel.Bounds.Top - 9,
			viewallservicepanel.Bounds.Width + 9, viewallservicepanel.Bounds.Height + 9));
			GraphicsPath gp1 = DrawCurvedRectangle(new Rectangle(
				viewcustomservicepanel.Bounds.Left - 9, viewcustomservicepanel.Bounds.Top - 9,
				viewcustomservicepanel.Bounds.Width + 9, viewcustomservicepanel.Bounds.Height + 9));
			Pen darkpen = new Pen(Color.FromArgb(215, 215, 215));
			Pen lightpen = new Pen(Color.FromArgb(174, 185, 213));
			Rectangle lightrect = new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 9,
				viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 9);

			if (customServiceSelected == true)
			{
				LinearGradientMode g = LinearGradientMode.Vertical;
				LinearGradientBrush lb = new LinearGradientBrush(
					new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 7,
					viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 7), Color.FromArgb(242, 244, 249), Color.FromArgb(234, 237, 244), g);
				e.Graphics.FillPath(lb, gp);
				e.Graphics.DrawArc(lightpen, new Rectangle(lightrect.X, lightrect.Y, 58, 16), 180, 90);
				e.Graphics.DrawArc(lightpen, new Rectangle(lightrect.X + lightrect.Width - 50, lightrect.Y, 52, 62), 270,
					90);
				LinearGradientBrush lb2 = new LinearGradientBrush(
				new Rectangle(viewcustomservicepanel.Bounds.Left - 7, viewcustomservicepanel.Bounds.Top - 7,
					viewcustomservicepanel.Bounds.Width + 7, viewcustomservicepanel.Bounds.Height + 7), Color.FromArgb(214, 217, 226), Color.FromArgb(163, 170, 190), g);
				e.Graphics.FillPath(lb2, gp1);
				viewcustomservicepanel.Focus();
				e.Graphics.DrawArc(darkpen, new Rectangle(0, 0, 4, 4), 180, 90);
				e.Graphics.DrawArc(darkpen, new Rectangle(viewcustomservicepanel.Width - 4, 0, 4, 4), 270, 90);
				lb.Dispose(); lb2.Dispose();
			}
			if (allServiceSelected == true)
			{
				LinearGradientMode g = LinearGradientMode.Vertical;
				LinearGradientBrush lb1 = new LinearGradientBrush(
					new Rectangle(viewcustomservicepanel.Bounds.Left - 7, viewcustomservicepanel.Bounds.Top - 7,
					viewcustomservicepanel.Bounds.Width + 7, viewcustomservicepanel.Bounds.Height + 7), Color.FromArgb(242, 244, 249), Color.FromArgb(234, 237, 244), g);
				e.Graphics.FillPath(lb1, gp1);
				e.Graphics.DrawArc(darkpen, new Rectangle(lightrect.X, lightrect.Y, 58, 16), 180, 90);
				e.Graphics.DrawArc(darkpen, new Rectangle(lightrect.X + lightrect.Width - 50, lightrect.Y, 52, 62), 270,
					90);
				LinearGradientBrush lb = new LinearGradientBrush(
					new Rectangle(viewallservicepanel.Bounds.Left - 7, viewallservicepanel.Bounds.Top - 7,
					viewallservicepanel.Bounds.Width + 7, viewallservicepanel.Bounds.Height + 7), Color.FromArgb(214, 217, 226), Color.FromArgb(163, 170, 190), g);
				e.Graphics.FillPath(lb, gp);
				viewallservicepanel.Focus();
				e.Graphics.DrawArc(lightpen, new Rectangle(0, 0, 4, 4), 180, 90);
				e.Graphics.DrawArc(lightpen, new Rectangle(viewallservicepanel.Width - 4, 0, 4, 4), 270, 90);
				lb1.Dispose(); lb.Dispose();
			}
			gp.Dispose(); gp1.Dispose(); darkpen.Dispose(); lightpen.Dispose();
		}
		/// <summary>
		/// Starts the tools panel's close timer if that panel is shown, and ignores any error from
		/// that step, then switches to the custom view.
		/// </summary>
		private void viewcustomservicespanel_Click(object sender, EventArgs e)
		{
			try
			{
				if (morefreetoolspanel.Visible == true)
				{
					panelclosetimer.Start();
				}
			}
			catch
			{

			}
			ShowCustomServicePanelinFront();
		}
		/// <summary>
		/// Collapses the tools panel if it is visible, then shows the custom-services view. The
		/// grid is reloaded and sorted only when refreshFlag is false.
		/// </summary>
		private void ShowCustomServicePanelinFront()
		{
			try
			{
				if (morefreetoolspanel.Visible == true)
				{
					morefreetoolslabel.Enabled = true;
					ShufflingArray(latestTool, true);
					// The label is centred horizontally on servicepanel at y = 2. For example,
					// (600 / 2) - (120 / 2) = 240.
					morefreetoolslabel.Location = new Point((servicepanel.Width / 2) - (morefreetoolslabel.Width / 2), 2);
					this.bottompanel.Controls.Add(this.morefreetoolslabel);
					if (colorfactor != 1)
					{
						colorfactor = 1;
						morefreetoolspanel.Invalidate();
					}
					// The tools panel moves to the horizontal centre, 1 pixel below the top of the
					// bottom panel, and is given size 0x0, which hides it while leaving Visible
					// set.
					morefreetoolspanel.Location = new Point((servicepanel.Width / 2), this.Height - this.bottompanel.Height + 1);
					morefreetoolspanel.Size = new Size(0, 0);
					toolmoving = false;
				}

				customServiceSelected = true;
				allServiceSelected = false;
				viewallservicepanel.Invalidate();
				viewcustomservicepanel.Invalidate();
				allservicepanel.Hide();
				customservicepanel.Show();
				if (focusedServer == null)
				{
					focusedServer = GettingLastKeyfromHashTable(false);
				}
				if (!refreshFlag)
				{
					ClearAddRows(customservicedatagrid, focusedServer);
					SortDataGrid();
				}
				// Resets key search in the same way as the all-services tab click.
				allServiceSorted = true;
				customServiceSorted = true;
				sortedKeyIndex = 0;
				sortedDefaultKeyIndex = 0;
				nonSortedKeyIndex = nonSortedDefaultKeyIndex = -1;
				tabcontrol2panel.Invalidate();
				customservicedatagrid.Rows[0].Selected = false;
				customservicedatagrid.Focus();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Starts timer1 when the database file sd.sdf exists in the startup folder. Otherwise it
		/// starts openingtimer and hides the status label. Then it starts a thread that reads from
		/// file and starts the refresh timer.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			try
			{
				string DBname = Application.StartupPath + "\\sd.sdf";
				if (System.IO.File.Exists(DBname))
				{
					timer1.Start();
				}
				else
				{
					openingtimer.Start();
					statuslabelstring.Hide();
				}
				countForTimer2 = 0;
				Thread readingthread = new Thread(ReadingFromFile);
				readingthread.Start();

				// This check runs right after the reading thread starts, without waiting for it.
				// If the table is empty at that moment, the no-services panel replaces the
				// configuration and service panels.
				if (systemInformationHashTable.Count == 0)
				{
					configurationpanel.Hide();
					servicepanel.Hide();
					noservicestomonitorpanel.Show();
				}
				// The refresh box holds minutes, converted to milliseconds. For example, "5"
				// becomes 5 * 60 * 1000 = 300000. If the text isn't a number, the conversion
				// throws, and the timer is not started.
				refreshtimer.Interval = Convert.ToInt32(refreshtextbox.Text) * 60 * 1000;
				refreshtimer.Start();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Puts the second entry of refreshTextArray into the refresh box, the text Form1_Load
		/// reads as the refresh interval in minutes.
		/// </summary>
		private void RefreshBoxTextChanging()
		{
			refreshtextbox.Text = refreshTextArray[1];
		}
	}
}

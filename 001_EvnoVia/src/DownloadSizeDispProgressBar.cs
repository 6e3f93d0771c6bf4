using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvnoVia{
	public class DownloadSizeDispProgressBar:ProgressBar
	{
		#region 通信サイズ情報の管理
		/// <summary>
		/// 表示する文字列
		/// </summary>
		public string DisplayString { 
			get {return m_DisplayString;}
			set {m_DisplayString = value; this.Invalidate();}
		}
		private string m_DisplayString=String.Empty;
		#endregion

		public DownloadSizeDispProgressBar() {
			// UserPaint makes OnPaint run so text can be drawn over the bar; double buffering
			// stops flicker.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// 描画を行います。
		/// </summary>
		/// <param name="e">描画イベントの引数</param>
		protected override void OnPaint(PaintEventArgs e) {
			//ボーダーを描画する
			ProgressBarRenderer.DrawHorizontalBar(e.Graphics, this.ClientRectangle);
			
			//領域を計算して
			double draw_hmm = (this.Maximum == this.Minimum) ? 0.0 : (double)(this.Value - this.Minimum) / (double)(this.Maximum - this.Minimum);//描画率計算
			// The 2 pixels are a one-pixel border each side; e.g. width 202 at 50% gives 100.
			// Maximum equal to Minimum draws an empty bar.
			int draw_width = (int)(((double)(this.ClientSize.Width) - 2) * draw_hmm);
			Rectangle draw_rect = new Rectangle(1, 1, draw_width, this.ClientSize.Height - 2);

			//値のプログレスバーを描画
			ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, draw_rect);

			//文字列を描画する
			TextFormatFlags draw_format = TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;			
			// Text is drawn last so it sits over the filled part.
			TextRenderer.DrawText(e.Graphics, this.m_DisplayString, this.Font, this.ClientRectangle
				, SystemColors.ControlText, draw_format);
		}
	}
}

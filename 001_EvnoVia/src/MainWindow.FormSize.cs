/*
 * Stores a form's location and size in a serializable class, built empty, from a point and size,
 * or from a bounds rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace EvnoVia {
	[Serializable]
	public class CFormSizeInformation {
		public Point Location;
		public Size Size;

		public CFormSizeInformation() {
		}
		public CFormSizeInformation(Point point, Size size) {
			this.Location = point;
			this.Size = size;
		}
		public CFormSizeInformation(Rectangle bounds) {
			this.Location = bounds.Location;
			this.Size = bounds.Size;
		}
	}
}

/*
 * Wraps a native handle to a PDF image object: the constructor throws on a zero handle and
 * otherwise stores it, and GetHandle returns the stored value unchanged.
 */
using System;

namespace HPdf
{
    /// <summary>
    /// Image object class.
    /// </summary>
    public class HPdfXObject
    {

    protected IntPtr hobj;

    /// <summary>
    /// Creates an image object class wich has hobj inside. 
    /// </summary>
    public HPdfXObject (IntPtr hobj)
    {
        if (hobj == IntPtr.Zero)
        {
            throw new Exception ("cannot create HPdfImage object.");
        }
        this.hobj = hobj;
    }

    /// <summary>
    /// Returns image object handle.
    /// </summary>
    public IntPtr GetHandle ()
    {
        return hobj;
    }
    }
}

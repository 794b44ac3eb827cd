/*
 * Declares a per-pixel test that takes a System.Drawing Color.
 */
using System.Drawing;


public interface IImage
{
    bool CustomPixelFunc(Color afg);
}

// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dSlicedSprite, the bar of a progress bar.
public class tk2dSlicedSprite : tk2dBaseSprite
{
}

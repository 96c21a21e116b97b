// Stand-in for the tk2d (2D Toolkit) plug-in: tk2dSprite.
public class tk2dSprite : tk2dBaseSprite
{
}

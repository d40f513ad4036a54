// Stand-in for the NGUI plugin: a Unity 2D sprite widget.
public class UI2DSprite : UIWidget
{
}

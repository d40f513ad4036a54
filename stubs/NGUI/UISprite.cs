// Stand-in for the NGUI plugin: an atlas sprite widget.
public class UISprite : UIWidget
{
}

// Stand-in for the NGUI plugin: a text widget.
public class UILabel : UIWidget
{
	public string text = "";
}

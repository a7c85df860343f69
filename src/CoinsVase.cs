/// <summary>A vase bought with coins.</summary>
public class CoinsVase : Vase
{
}

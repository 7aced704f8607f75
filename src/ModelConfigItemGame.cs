/// <summary>
/// One row of the in-game item table, as ControlConfigItemGame.getData reads it.
/// </summary>
public class ModelConfigItemGame
{
	public int id, price;
	public string name, decsEn, decsVi;

	public ModelConfigItemGame(int id,string name,int price,string decsEn,string decsVi)
	{
		this.id=id; this.name=name; this.price=price; this.decsEn=decsEn; this.decsVi=decsVi;
	}
}

using UnityEngine;

public class ParticleSortingOrder : MonoBehaviour {

	public ParticleRenderer[] m_ArrParticleRender;
	public int m_Order;
	public bool m_isTestOrder;

	//set order
	public void SetOrder(int _order)
	{
		m_Order = _order;
		UpdateOrder ();
	}

	//update order
	private void UpdateOrder()
	{
		// Every array entry must be assigned; a null entry throws here.
		for(int i =0 ; i < m_ArrParticleRender.Length ; ++i)
		{
			m_ArrParticleRender[i].sortingOrder = m_Order;
           
		}
   	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// While testing, m_Order is reapplied every frame so edits in the Inspector show at once.
		if ( m_isTestOrder == true ){
			SetOrder(m_Order);
		}
	}
}

using UnityEngine;

/// <summary>
/// Puts this particle system's renderer on sorting_Order, drawing it above sprites with lower
/// orders.
/// </summary>
public class SortingOrder : MonoBehaviour
{
    public int sorting_Order = 100;
  

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = sorting_Order;

      
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}

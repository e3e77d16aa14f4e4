/*
 * Writes each tower prefab's TurretAI price into the label nested under the button at the same
 * index.
 */
using UnityEngine;

public class GetCostOnPanel : MonoBehaviour
{
    public GameObject[] Towers;
    public GameObject[] TowerButtons;

    void Start()
    {
        int i = 0;
        foreach (var tower in TowerButtons)
        {
            tower.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = Towers[i].GetComponent<TurretAI>().TowerPrice.ToString();
            i++;
        }
    }

    void Update()
    {

    }
}

/*
 * Hides the five BoxHolder children at start, then shows exactly one of them at random.
 */
using UnityEngine;

public class ForkLiftRandomPackage : MonoBehaviour {

	// Use this for initialization
    Transform RC2;
    GameObject Package_1;
    GameObject Package_2;
    GameObject Package_3;
    GameObject Package_4;
    GameObject Package_5;
	void Start ()
    {
        // Each of the five children has to exist under these names.
        Package_1 = transform.Find("BoxHolder_1").gameObject;
        Package_2 = transform.Find("BoxHolder_2").gameObject;
        Package_3 = transform.Find("BoxHolder_3").gameObject;
        Package_4 = transform.Find("BoxHolder_4").gameObject;
        Package_5 = transform.Find("BoxHolder_5").gameObject;
        Package_1.SetActive(false);
        Package_2.SetActive(false);
        Package_3.SetActive(false);
        Package_4.SetActive(false);
        Package_5.SetActive(false);
        // The integer Random.Range excludes its maximum, giving 0 to 5. A 0 falls to the else
        // branch, so BoxHolder_1 shows with a chance of 2 in 6 and each other holder with 1 in 6.
        int rng = Random.Range(0, 6);
        if (rng == 1)
        {
            Package_1.SetActive(true);
        }
        else if (rng == 2)
        {
            Package_2.SetActive(true);
        }
        else if (rng == 3)
        {
            Package_3.SetActive(true);
        }
        else if (rng == 4)
        {
            Package_4.SetActive(true);
        }
        else if (rng == 5)
        {
            Package_5.SetActive(true);
        }
        else
        {
            Package_1.SetActive(true);
        }
	}
}

/*
 * Sets up a food shop entry. TurnOnButton hides every element of foodButtons, shows plusminus and
 * then enables one button chosen by the purchase type. The other methods write the quantity and
 * price text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUpFoodButton : MonoBehaviour
{

    public GameObject	[] foodButtons;

    public GameObject plusminus;

    public Text kolicina;
    public Text cene;


    public void TurnOnButton(FoodShop.TipKupovineHrane tip)
    {
        for (int i = 0; i < foodButtons.Length; i++)
        {
            foodButtons[i].SetActive(false);
        }
        plusminus.SetActive(true);

        // Dijamanti and Novcic share index 0, and the Zakljucana case needs foodButtons to have at
        // least three elements.
        if (tip == FoodShop.TipKupovineHrane.Dijamanti)
        {
            foodButtons[0].SetActive(true);
        }
        else if (tip == FoodShop.TipKupovineHrane.Novcic)
        {
            foodButtons[0].SetActive(true);
        }
        else if (tip == FoodShop.TipKupovineHrane.Video)
        {
            foodButtons[1].SetActive(true);
            // For Video, the first two children of plusminus are hidden and the third child's
            // Image is disabled; TurnOnButton does not turn them back on for the other types.
            plusminus.transform.GetChild(0).gameObject.SetActive(false);
            plusminus.transform.GetChild(1).gameObject.SetActive(false);
            plusminus.transform.GetChild(2).GetComponent<Image>().enabled = false;
        }
        else if (tip == FoodShop.TipKupovineHrane.Zakljucana)
        {
            foodButtons[2].SetActive(true);
        }
    }

    public void ResetujSveKolicine()
    {
        kolicina.text = 1.ToString();
    }

    public void PodesiKolicinu(int kol)
    {
        kolicina.text = kol.ToString();
    }

    public void ResetujSveCene()
    {
        cene.text = 0.ToString();
    }

    public void PodesiCenu(int cena)
    {
        cene.text = cena.ToString();
    }
}

/*
 * Runs a solitaire-style card round on a Unity UI. Twenty-nine board images are dealt from a
 * randomly drawn 52-entry deck, and the remaining 23 entries form a stock shown on ImgDonne. The
 * player selects board cards and the stock card until their values total exactly 11. Clicks enter
 * through BtnClick, ImgDonneClick and BtnPass; the selection is kept in arrayCardsSelected as
 * GameObject names, marked on screen by a child overlay image, and summed by CheckIf11Up after
 * each click. A total of 11 goes to HavePoint, which removes the cards, advances the stock and
 * adds points, and then CheckIfFinish decides whether to call WinGame; a total over 11 clears the
 * selection. ProgressBarControler on the same GameObject supplies the remaining time and calls
 * GameOver when its countdown ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CardsControler : MonoBehaviour
{
    /// <summary>
    /// Sprite for each card number. The number also sets the card's value as number / 4 + 1, so the
    /// list needs at least 40 entries for the numbers ArrayInitialized can draw.
    /// </summary>
    [SerializeField]
    private List<Sprite> cards = new List<Sprite>();
    [SerializeField]
    private AudioClip sndClick;
    [SerializeField]
    private AudioClip sndPlace;
    [SerializeField]
    private AudioClip sndPass;
    [SerializeField]
    private AudioClip sndError;
    /// <summary>
    /// Template overlay cloned as a child of a card image to mark it selected. Having a child is
    /// what the rest of the code reads as selected.
    /// </summary>
    [SerializeField]
    private Image imgSelected;
    /// <summary>
    /// Button sprites read by index: 0 for the disabled pass button, and 1 and 2 for the quit image
    /// with the pointer off and on.
    /// </summary>
    [SerializeField]
    private List<Sprite> spButton = new List<Sprite>();

    /// <summary>
    /// Card number shown in each of the 29 board slots, indexed in the order GetButtonNameByIndex
    /// uses. BtnPass overwrites a slot when it refills it.
    /// </summary>
    private int[] arrayCardsScreen = new int[29];
    /// <summary>
    /// The whole deal: entries 0–28 go to the board at start, and the rest are drawn in order as
    /// the stock.
    /// </summary>
    private int[] arrayCardsFull = new int[52];
    /// <summary>
    /// Names of the selected GameObjects, with "" marking a free slot and "ImgDonne" standing for
    /// the stock card. Every card is worth at least 1, so eleven cards already total 11.
    /// </summary>
    private string[] arrayCardsSelected = new string[11];
    /// <summary>
    /// Index of the current stock card in arrayCardsFull. It and leftCards always move together, so
    /// their sum stays 52 (29 + 23 at start).
    /// </summary>
    private int posInArrayCardsFull = 29;
    private int leftCards = 23;

    /// <summary>
    /// Running score for this round. HavePoint adds to it and WinGame writes it to PlayerPrefs.
    /// </summary>
    private int intScore;
    private Image imgDonne;
    private Text textLevel;
    private Text textLeft;
    private Text textHighScore;
    private ProgressBarControler progressBarControler;
    private AudioSource asCards;

    /// <summary>
    /// Looks up scene objects by name before Start runs, so ArrayInitialized can use imgDonne.
    /// ProgressBarControler and AudioSource must sit on this same GameObject.
    /// </summary>
    void Awake()
    {
        imgDonne = GameObject.Find("ImgDonne").GetComponent<Image>();
        textLeft = GameObject.Find("TextLeft").GetComponent<Text>();
        textHighScore = GameObject.Find("TextHighScore").GetComponent<Text>();
        progressBarControler = GetComponent<ProgressBarControler>();
        asCards = GetComponent<AudioSource>();
    }

    void Start()
    {
        ArrayInitialized();
    }

    /// <summary>
    /// Deals the round: it clears the selection, fills the deck with random numbers, copies the
    /// first 29 to the board images and shows entry 29 on the stock.
    /// </summary>
    private void ArrayInitialized()
    {
        //On initialise 'arrayCardsSelected' à vide
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            arrayCardsSelected[i] = "";
        }

        //On initialise 'arrayCardsFul'
        for (int i = 0; i < arrayCardsFull.Length; i++)
        {
            // Entries 0–39 draw from 0–39 (values 1 to 10) and entries 40–51 draw from 0–15
            // (values 1 to 4), so the last twelve stock cards are low. For example, 37 / 4 + 1 =
            // 10 and 15 / 4 + 1 = 4.
            if(i < 40)
            {
                arrayCardsFull[i] = CardsNumberReturn(40);
            }
            else
            {
                arrayCardsFull[i] = CardsNumberReturn(16);
            }
        }

        //On initialise 'arrayCardsScreen'
        for (int i = 0; i < arrayCardsScreen.Length; i++)
        {
            arrayCardsScreen[i] = arrayCardsFull[i];
            // Board slot i shows deck entry i through the name GetButtonNameByIndex gives it, so
            // every index 0–28 must match a GameObject in the scene.
            GameObject.Find(GetButtonNameByIndex(i)).GetComponent<Image>().sprite = CardsSpriteReturn(arrayCardsFull[i]);
        }

        //On montre la première carte sur la pile
        imgDonne.sprite = CardsSpriteReturn(arrayCardsFull[posInArrayCardsFull]);
    }

    private int CardsNumberReturn(int numberMax)
    {
        // Integer Random.Range excludes the maximum, so the result is 0 to numberMax - 1.
        return Random.Range(0, numberMax);
    }

    private Sprite CardsSpriteReturn(int index)
    {
        return cards[index];
    }

    /// <summary>
    /// Handles a click on board slot numberButton. A covered card only plays the error sound.
    /// Otherwise the card's selection is toggled, and the new total decides between scoring
    /// (exactly 11) and clearing the selection (over 11).
    /// </summary>
    public void BtnClick(int numberButton)
    {
        Image tmpButton;
        string nameButton = GetButtonNameByIndex(numberButton);

        if (CheckIfCanSelectedButton(numberButton))
        {
            //On trouve le button suivant son nom
            tmpButton = GameObject.Find(nameButton).GetComponent<Image>();

            //On aperçoit plus ou on aperçoit plus la carte sélectionnée
            SelectedUnselectedCards(nameButton, tmpButton);

            //On vérifie si le total donne 11
            int intValue = CheckIf11Up();
            // HavePoint empties the selection and disables the removed cards, so CheckIfFinish
            // sees the board after removal. For example, a 7 and a 4 total 11 and are taken off.
            if (intValue == 11)
            {
                //On calcul les points
                HavePoint();

                if (CheckIfFinish()) {
                    WinGame();
                }
            }
            // intValue was read before HavePoint, so this branch tests the same total. A total
            // over 11 drops every selected card, including the one just clicked; for example, 8 +
            // 5 = 13.
            if (intValue > 11)
            {
                //On reset les données
                UnselectedCards();
            }
        }
        else 
        {
            asCards.PlayOneShot(sndError);
        }
    }

    /// <summary>
    /// Discards the selection, moves the current stock card into the first emptied board slot in
    /// index order, then shows the next stock card.
    /// </summary>
    public void BtnPass()
    {
        asCards.PlayOneShot(sndPass);
        //On reset les cartes aperçus
        UnselectedCards();

        //Commencez en haut de la pile vers le bas et le montrer sur le bord le plus proche.
        Image tmpButton;
        for (int i = 0; i < arrayCardsScreen.Length; i++)
        {
            tmpButton = GameObject.Find(GetButtonNameByIndex(i)).GetComponent<Image>();
            // A disabled image is a slot cleared by HavePoint, and only the lowest such index is
            // refilled. If no slot is disabled, the stock card is not placed, but the stock still
            // advances below.
            if (!tmpButton.enabled)
            {
                arrayCardsScreen[i] = arrayCardsFull[posInArrayCardsFull];
                tmpButton.sprite = CardsSpriteReturn(arrayCardsFull[posInArrayCardsFull]);
                tmpButton.enabled = true;
                break;
            }
        }

        //On décrémente le nombre de cartes a affiché
        posInArrayCardsFull++;
        // After 22 passes from the start, leftCards is 1 and posInArrayCardsFull is 51, the last
        // deck entry. Disabling the pass button there stops this path from reading past it.
        leftCards--;

        //On montre une autre carte sur la pile
        imgDonne.sprite = CardsSpriteReturn(arrayCardsFull[posInArrayCardsFull]);
        textLeft.text = "Left : " + leftCards.ToString();
        if(leftCards == 1)
        {
            BtnPass_Disabled();
        }
    }

    /// <summary>
    /// Turns off the Button component and swaps in the disabled sprite; nothing in this class turns
    /// it back on.
    /// </summary>
    private void BtnPass_Disabled()
    {
        GameObject tmpButton = GameObject.Find("BtnPass");
        tmpButton.GetComponent<Button>().enabled = false;
        tmpButton.GetComponent<Image>().sprite = spButton[0];
    }

    /// <summary>
    /// Toggles the stock card in the selection the way BtnClick does for board cards, but with no
    /// covering check, then runs the same total test.
    /// </summary>
    public void ImgDonneClick()
    {
        //On aperçoit plus ou on aperçoit plus la carte sélectionnée
        SelectedUnselectedCards("ImgDonne", imgDonne);

        //On vérifie si le total donne 11
        int intValue = CheckIf11Up();
        if (intValue == 11)
        {
            //On calcul les points
            HavePoint();

            if (CheckIfFinish())
            {
                WinGame();
            }
        }
        if (intValue > 11)
        {
            //On reset les données
            UnselectedCards();
        }
    }

    /// <summary>
    /// Toggles one card in or out of the selection. The child overlay marks it on screen, and value
    /// is stored in or removed from arrayCardsSelected.
    /// </summary>
    private void SelectedUnselectedCards(string value, Image image)
    {
        int indexFreePlaceCardsSelected = GetFreePlaceCardsSelected();
        // The free-slot check comes before the toggle, so with no free slot even deselecting a
        // card is refused.
        if (indexFreePlaceCardsSelected == -1)
        {
            //On joue un son d'erreur
            asCards.PlayOneShot(sndError);
            return;
        }

        //On joue un son
        asCards.PlayOneShot(sndClick);

        //On vérifie si une image est aperçus
        if (image.transform.childCount > 0)
        {
            //Alors on supprime l'image aperçus
            Destroy(image.transform.GetChild(0).gameObject);

            //On cherche la valeur dans 'arrayCardsSelected'
            int intSelected = FindValuePlaceCardsSelected(value);
            // With -1 the array is left unchanged, but the overlay has already been destroyed.
            if (intSelected != -1)
            {
                //Alors on supprime cette valeur de 'arrayCardsSelected'
                arrayCardsSelected[intSelected] = "";
            }
        }
        else
        {
            //On ajoute une autre image pour montrer qu'il est choisi
            Component selected = Instantiate(imgSelected, transform.position, Quaternion.identity);
            selected.gameObject.SetActive(true);
            // Parenting to the card image makes the overlay a child, which is how later calls tell
            // that the card is selected.
            selected.transform.parent = image.transform;
            selected.transform.position = image.transform.position;

            //On ajoute au tableau le numbers des cartes qu'on a aperçus
            arrayCardsSelected[indexFreePlaceCardsSelected] = value;
        }
    }

    /// <summary>
    /// Clears the whole selection by removing each selected object's overlay and freeing its slot.
    /// The cards themselves stay on the board.
    /// </summary>
    private void UnselectedCards()
    {
        Image tmpButton;
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            if(arrayCardsSelected[i] != "")
            {
                tmpButton = GameObject.Find(arrayCardsSelected[i]).GetComponent<Image>();
                if (tmpButton.transform.childCount > 0)
                {
                    Destroy(tmpButton.transform.GetChild(0).gameObject);
                }
                arrayCardsSelected[i] = "";
            }
        }
    }

    /// <summary>
    /// Returns the lowest free slot index, or -1 when all 11 are taken.
    /// </summary>
    private int GetFreePlaceCardsSelected()
    {
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            if (arrayCardsSelected[i] == "")
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the first slot holding value, or -1 if none does.
    /// </summary>
    private int FindValuePlaceCardsSelected(string value)
    {
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            if (arrayCardsSelected[i] == value)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Maps a board index to its GameObject name ImgCards_x_y, row by row: rows y = 0 to 5 hold 3,
    /// 6, 5, 4, 5 and 6 slots. An index outside 0–28 gives "".
    /// </summary>
    private string GetButtonNameByIndex(int index)
    {
        string nameButton = "";
        switch (index)
        {
            case 0:
                nameButton = "ImgCards_0_0";
                break;
            case 1:
                nameButton = "ImgCards_1_0";
                break;
            case 2:
                nameButton = "ImgCards_2_0";
                break;
            case 3:
                nameButton = "ImgCards_0_1";
                break;
            case 4:
                nameButton = "ImgCards_1_1";
                break;
            case 5:
                nameButton = "ImgCards_2_1";
                break;
            case 6:
                nameButton = "ImgCards_3_1";
                break;
            case 7:
                nameButton = "ImgCards_4_1";
                break;
            case 8:
                nameButton = "ImgCards_5_1";
                break;
            case 9:
                nameButton = "ImgCards_0_2";
                break;
            case 10:
                nameButton = "ImgCards_1_2";
                break;
            case 11:
                nameButton = "ImgCards_2_2";
                break;
            case 12:
                nameButton = "ImgCards_3_2";
                break;
            case 13:
                nameButton = "ImgCards_4_2";
                break;
            case 14:
                nameButton = "ImgCards_0_3";
                break;
            case 15:
                nameButton = "ImgCards_1_3";
                break;
            case 16:
                nameButton = "ImgCards_2_3";
                break;
            case 17:
                nameButton = "ImgCards_3_3";
                break;
            case 18:
                nameButton = "ImgCards_0_4";
                break;
            case 19:
                nameButton = "ImgCards_1_4";
                break;
            case 20:
                nameButton = "ImgCards_2_4";
                break;
            case 21:
                nameButton = "ImgCards_3_4";
                break;
            case 22:
                nameButton = "ImgCards_4_4";
                break;
            case 23:
                nameButton = "ImgCards_0_5";
                break;
            case 24:
                nameButton = "ImgCards_1_5";
                break;
            case 25:
                nameButton = "ImgCards_2_5";
                break;
            case 26:
                nameButton = "ImgCards_3_5";
                break;
            case 27:
                nameButton = "ImgCards_4_5";
                break;
            case 28:
                nameButton = "ImgCards_5_5";
                break;
        }
        return nameButton;
    }

    /// <summary>
    /// Inverse of GetButtonNameByIndex. Any other name, including "ImgDonne", gives -1, so callers
    /// handle the stock card before calling it.
    /// </summary>
    private int GetButtonIndexByName(string nameButton)
    {
        int indexButton = -1;
        switch (nameButton)
        {
            case "ImgCards_0_0":
                indexButton = 0;
                break;
            case "ImgCards_1_0":
                indexButton = 1;
                break;
            case "ImgCards_2_0":
                indexButton = 2;
                break;
            case "ImgCards_0_1":
                indexButton = 3;
                break;
            case "ImgCards_1_1":
                indexButton = 4;
                break;
            case "ImgCards_2_1":
                indexButton = 5;
                break;
            case "ImgCards_3_1":
                indexButton = 6;
                break;
            case "ImgCards_4_1":
                indexButton = 7;
                break;
            case "ImgCards_5_1":
                indexButton = 8;
                break;
            case "ImgCards_0_2":
                indexButton = 9;
                break;
            case "ImgCards_1_2":
                indexButton = 10;
                break;
            case "ImgCards_2_2":
                indexButton = 11;
                break;
            case "ImgCards_3_2":
                indexButton = 12;
                break;
            case "ImgCards_4_2":
                indexButton = 13;
                break;
            case "ImgCards_0_3":
                indexButton = 14;
                break;
            case "ImgCards_1_3":
                indexButton = 15;
                break;
            case "ImgCards_2_3":
                indexButton = 16;
                break;
            case "ImgCards_3_3":
                indexButton = 17;
                break;
            case "ImgCards_0_4":
                indexButton = 18;
                break;
            case "ImgCards_1_4":
                indexButton = 19;
                break;
            case "ImgCards_2_4":
                indexButton = 20;
                break;
            case "ImgCards_3_4":
                indexButton = 21;
                break;
            case "ImgCards_4_4":
                indexButton = 22;
                break;
            case "ImgCards_0_5":
                indexButton = 23;
                break;
            case "ImgCards_1_5":
                indexButton = 24;
                break;
            case "ImgCards_2_5":
                indexButton = 25;
                break;
            case "ImgCards_3_5":
                indexButton = 26;
                break;
            case "ImgCards_4_5":
                indexButton = 27;
                break;
            case "ImgCards_5_5":
                indexButton = 28;
                break;
        }
        return indexButton;
    }

    /// <summary>
    /// A card can be selected only while the cards covering it in the next row are disabled. For
    /// example, index 0 waits for 3 and 4, index 2 for 7 and 8, and index 5 for 10 and 11.
    /// </summary>
    private bool CheckIfCanSelectedButton(int indexButton)
    {
        //on vérifie si un autre bouton est sélectionné et si oui on vérifie qu'on peut cliquer dans des espaces vides
        Image tmpButton;
        bool isOk = true;
        // Indexes not listed (9, 13 and 23 to 28) keep isOk true and can always be selected.
        switch (indexButton)
        {
            case 0:
                tmpButton = GameObject.Find(GetButtonNameByIndex(indexButton + 3)).GetComponent<Image>();
                Image tmpButton2 = GameObject.Find(GetButtonNameByIndex(indexButton + 4)).GetComponent<Image>();
                if (tmpButton.enabled || tmpButton2.enabled)
                {
                    isOk = false;
                }
                break;
            case 1:
            case 10:
            case 11:
            case 12:
            case 14:
            case 15:
            case 16:
            case 17:
                tmpButton = GameObject.Find(GetButtonNameByIndex(indexButton + 4)).GetComponent<Image>();
                tmpButton2 = GameObject.Find(GetButtonNameByIndex(indexButton + 5)).GetComponent<Image>();
                if (tmpButton.enabled || tmpButton2.enabled)
                {
                    isOk = false;
                }
                break;
            case 2:
            case 5:
            case 6:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
                tmpButton = GameObject.Find(GetButtonNameByIndex(indexButton + 5)).GetComponent<Image>();
                tmpButton2 = GameObject.Find(GetButtonNameByIndex(indexButton + 6)).GetComponent<Image>();
                if (tmpButton.enabled || tmpButton2.enabled)
                {
                    isOk = false;
                }
                break;
            // Indexes 3 and 7 check a single coverer (9 and 13), as do 4 and 8 below.
            case 3:
            case 7:
                tmpButton = GameObject.Find(GetButtonNameByIndex(indexButton + 6)).GetComponent<Image>();
                if (tmpButton.enabled)
                {
                    isOk = false;
                }
                break;
            case 4:
            case 8:
                tmpButton = GameObject.Find(GetButtonNameByIndex(indexButton + 5)).GetComponent<Image>();
                if (tmpButton.enabled)
                {
                    isOk = false;
                }
                break;
        }
        return isOk;
    }

    /// <summary>
    /// Sums the selected cards' values as number / 4 + 1. The stock card comes from
    /// arrayCardsFull[posInArrayCardsFull] and board cards from arrayCardsScreen; for example,
    /// board number 22 (6) plus stock number 16 (5) gives 11.
    /// </summary>
    private int CheckIf11Up()
    {
        int total = 0;
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            if (arrayCardsSelected[i] == "ImgDonne")
            {
                total += arrayCardsFull[posInArrayCardsFull] / 4 + 1;
            }
            else if (arrayCardsSelected[i] != "")
            {
                total += arrayCardsScreen[GetButtonIndexByName(arrayCardsSelected[i])] / 4 + 1;
            }
        }
        return total;
    }

    /// <summary>
    /// Commits an 11. It removes each selected board card by disabling its image, advances the
    /// stock if the stock card was used, clears every slot, then adds points by the largest board
    /// index removed.
    /// </summary>
    private void HavePoint()
    {
        int indexGiveHightValue = 0;
        int indexValueSelected = 0;

        //joue un son
        asCards.PlayOneShot(sndPlace);

        //On supprime les cartes aperçues
        Image tmpButton;
        for (int i = 0; i < arrayCardsSelected.Length; i++)
        {
            //On vérifie si c'est la carte sur la pile
            if(arrayCardsSelected[i] == "ImgDonne")
            {
                //On décrémente le nombre de cartes a affiché
                posInArrayCardsFull++;
                // Same bookkeeping as BtnPass. At 0 left, the stock image is hidden and no sprite
                // is read for the entry past 51.
                leftCards--;

                // The sprite is refreshed while any card is left.
                if (leftCards > 0)
                {
                    //On montre une autre carte sur la pile
                    imgDonne.sprite = CardsSpriteReturn(arrayCardsFull[posInArrayCardsFull]);
                }
                if(leftCards == 0)
                {
                    imgDonne.enabled = false;
                }
                if(leftCards == 1)
                {
                    BtnPass_Disabled();
                }

                //On vérifie si une image est aperçus
                if (imgDonne.transform.childCount > 0)
                {
                    //Alors on supprime l'image aperçus
                    Destroy(imgDonne.transform.GetChild(0).gameObject);
                }

                textLeft.text = "Left : " + leftCards.ToString();
            }
            else if (arrayCardsSelected[i] != "")
            {
                tmpButton = GameObject.Find(arrayCardsSelected[i]).GetComponent<Image>();

                //On vérifie si une image est aperçus
                if (tmpButton.transform.childCount > 0)
                {
                    //Alors on supprime l'image aperçus
                    Destroy(tmpButton.transform.GetChild(0).gameObject);
                }

                //On efface de l'écran les images
                tmpButton.enabled = false;

                //On vérifie le plus haute valeur
                indexValueSelected = GetButtonIndexByName(arrayCardsSelected[i]);
                // The largest index decides the points, so one card from a lower-paying row sets
                // the whole award. For example, removing slots 1 and 24 gives 10, not 200.
                if (indexGiveHightValue < indexValueSelected)
                {
                    indexGiveHightValue = indexValueSelected;
                }
            }
            arrayCardsSelected[i] = "";
        }

        //On compte les points
        if (indexGiveHightValue >= 0 && indexGiveHightValue <= 2) //0 à 2 pour les 3 premiers (noir)
        {
            intScore += 200;
        }
        if (indexGiveHightValue >= 3 && indexGiveHightValue <= 8) //3 à 8 pour les 6 premiers (jaune)
        {
            intScore += 100;
        }
        if (indexGiveHightValue >= 9 && indexGiveHightValue <= 13) //9 à 13 pour les 5 premiers (vert)
        {
            intScore += 75;
        }
        if (indexGiveHightValue >= 14 && indexGiveHightValue <= 17) //14 à 17 pour les 4 premiers (or)
        {
            intScore += 50;
        }
        if (indexGiveHightValue >= 18 && indexGiveHightValue <= 22) //18 à 22 pour les 5 premiers (rose)
        {
            intScore += 20;
        }
        if (indexGiveHightValue >= 23 && indexGiveHightValue <= 28) //23 à 28 pour les 6 premiers (bleu)
        {
            intScore += 10;
        }

        // TextHighScore shows this round's running score.
        textHighScore.text = intScore.ToString();
    }

    /// <summary>
    /// The round is won once the three row-0 slots (indexes 0 to 2) are all disabled, whatever else
    /// remains on the board.
    /// </summary>
    private bool CheckIfFinish()
    {
        for (int i = 0; i < 3; i++)
        {
            if(GameObject.Find("ImgCards_" + i.ToString() + "_0").GetComponent<Image>().enabled)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Saves this round's score and remaining seconds. The high score becomes score times seconds
    /// when that beats the stored value; for example, 450 points with 30 s left store 13500. GetInt
    /// returns 0 for a missing key.
    /// </summary>
    private void WinGame()
    {
        //On enregistre des variables
        int intLeftTime = GetComponent<ProgressBarControler>().GetTimeLeft();
        int intGetHighScore = PlayerPrefs.GetInt("dravotor_highscore");
        PlayerPrefs.SetInt("dravotor_userscore", intScore);
        PlayerPrefs.SetInt("dravotor_usertime", intLeftTime);
        if(intGetHighScore < intScore * intLeftTime)
        {
            PlayerPrefs.SetInt("dravotor_highscore", intScore * intLeftTime);
        }

        //On passe sur le scene 'WinGame'
        SceneManager.LoadScene("WinGame");
    }

    /// <summary>
    /// Public so ProgressBarControler can call it when its countdown reaches 0.
    /// </summary>
    public void GameOver()
    {
        //On passe sur le scene 'GameOver'
        SceneManager.LoadScene("GameOver");
    }

    /// <summary>
    /// Quitting with any points goes through WinGame, so the score and remaining time are saved and
    /// may set a high score.
    /// </summary>
    public void ImgQuit_Click()
    {
        //Ha la fin de la partie et on quitte l'application, on enregistre les variables pour le prochain partie
        if (intScore > 0)
        {
            //On passe sur la scene 'WinGame'
            WinGame();
        }
        else
        {
            //On passe sur a scene 'GameOver'
            GameOver();
        }
    }

    /// <summary>
    /// Swaps the quit image to its pointer-over sprite; ImgQuit_MouseOff restores sprite 1.
    /// </summary>
    public void ImgQuit_MouseOn()
    {
        GameObject.Find("ImgQuit").GetComponent<Image>().sprite = spButton[2];
    }

    public void ImgQuit_MouseOff()
    {
        GameObject.Find("ImgQuit").GetComponent<Image>().sprite = spButton[1];
    }
}

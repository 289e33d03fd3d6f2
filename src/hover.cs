using UnityEngine;
using UnityEngine.UI;
//с помощью данного скрипта на несколько кнопок сразу ставится эффект
//при наведении замена спрайта
public class hover : MonoBehaviour {
    /// <summary>
    /// Simply is shown when the button is released, Hover while it is pressed; both must be
    /// assigned or the image goes blank.
    /// </summary>
    public Sprite simply, Hover;
    Image img;
    /// <summary>
    /// Static, so it must be set from elsewhere before Drop is pressed.
    /// </summary>
    public static parcel_generator parcelGen;
    planes_mover planeLine;
	bool pushed;
    void Awake() {
        img = GetComponent<Image>();
		// Scenes without a Target-tagged planes_mover leave planeLine null, so Left, Right,
		// ChangeColor and BuySel only work where one exists.
		try{
		    planeLine = GameObject.FindGameObjectWithTag("Target").GetComponent<planes_mover>();
		}catch{}
	}
    public void DownShift()//при выборе кнопки
    {
        img.sprite = Hover;
    }
    public void UpShift()//при не выбирании
    {
        img.sprite = simply;
    }
    //как выбранная кнопка отработает
    public void Home()//в домашнее меню вернуться
    {
        Application.LoadLevel("MainScene");
    }
    public void Left() {        
        planeLine.SetDir(1);
    }
    public void Right() {        
        planeLine.SetDir(2);
    }
    
    public void ChangeColor() {      
        planeLine.ChCol(Color.white);
    }
    public void BuySel() { 
        planeLine.Buy();
    }
    public void Drop() {
        parcelGen.Drop();
    }
	public void Info(){
	    if(pushed==false){
	        GameObject.FindGameObjectWithTag("Inf").GetComponent<Animator>().SetBool("isPushed", true);
	    }else{
	        GameObject.FindGameObjectWithTag("Inf").GetComponent<Animator>().SetBool("isPushed", false);
	    }
	    // The flag is per button instance; two buttons toggling the same panel would get out of
	    // step.
	    pushed=!pushed;
	}
    public void ShowVideo(){
        admaster.ShowVideo();
    }
}

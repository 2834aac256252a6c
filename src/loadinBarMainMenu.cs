/*
 * Shows a loading bar only the first time this menu starts in a session, because the static isShow
 * stays true across later scene loads. Update raises the slider by 1 on every fourth frame until
 * 100, then swaps in the main menu canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class loadinBarMainMenu : MonoBehaviour {
	public static bool isShow;
    bool isStartLoading;
    public Slider loadingSlider;
    public Text loadingPercentText;
    public Canvas mainmenuCanvas;
    public Canvas loadingBarCanvas;
    // Use this for initialization
    void Start () {
		if (!isShow) {
			loadingBarCanvas.gameObject.SetActive (true);
			isStartLoading = true;
			isShow = true;
		} else {
			loadingBarCanvas.gameObject.SetActive (false);
			mainmenuCanvas.gameObject.SetActive (true);
		}
        
    }
	void Update()
	{
		// Starting from 0 at 60 fps, 100 steps of four frames take about 400 frames, which is
		// roughly 6.7 seconds.
		if (isStartLoading && Time.frameCount%4==0)
		{
			if (loadingSlider.value >= 100)
			{
				isStartLoading = false;
				loadingPercentText.text = "100";
				loadingBarCanvas.gameObject.SetActive(false);
				mainmenuCanvas.gameObject.SetActive(true);
			}
			else
			{
				loadingSlider.value++;
				loadingPercentText.text = loadingSlider.value.ToString();
			}
		}
	}
}

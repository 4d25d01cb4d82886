/*
 * Backs the options screen. Start loads the saved volume scales and shield-animation flag into the
 * fields, sliders and toggle, then keeps the first instance in the static optionsManager and
 * destroys later copies. The Change methods, fed by UI controls, update the fields and forward
 * volumes to AudioManager at once. Nothing persists until SaveScales writes the four keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsManager : MonoBehaviour
{

    public  static OptionsManager optionsManager;
    public Slider musicSlider, soundsSlider, sfxSlider;
    public Toggle shieldAni;
    [Range(0, 1f)]
    public float _soundsScale, _musicScale, _sfxScale;
    private int _shieldAnimacion;
    private bool shieldAnimacion;

    void Start()
    {

        _soundsScale = PlayerPrefs.GetFloat("soundsScale");
        _musicScale = PlayerPrefs.GetFloat("musicScale");
        _sfxScale = PlayerPrefs.GetFloat("sfxScale");
        _shieldAnimacion = PlayerPrefs.GetInt("shieldAnimacion");
        musicSlider.value = _musicScale;
        soundsSlider.value = _soundsScale;
        sfxSlider.value = _sfxScale;
        // A saved value other than 0 or 1 matches neither test and leaves the toggle off.
        if(_shieldAnimacion == 1)
            {
                shieldAnimacion = true;
            }
        if (_shieldAnimacion == 0)
            {
                shieldAnimacion = false;
             }

         shieldAni.isOn = shieldAnimacion;


        if (optionsManager == null)
        {
            optionsManager = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

    }


    public void ChangeSoundScale(float newValue)
    {
        _soundsScale = newValue;
        AudioManager.ChangeSoundsScale(_soundsScale);

    }

    public void ChangeMusicScale(float newValue)
    {
        _musicScale = newValue;
        AudioManager.ChangeMusicScale(_musicScale);

    }

    public void ChangeSfxScale(float newValue)
    {
        _sfxScale = newValue;
        AudioManager.ChangeSfxScale(_sfxScale);

    }

     

    /// <summary>
    /// Maps the toggle to the stored int, so true becomes 1 and false becomes 0.
    /// </summary>
    public void ChangeShieldType(bool newValue)
    {
        shieldAnimacion = newValue;
        if (shieldAnimacion)
        {
            _shieldAnimacion = 1;
        }
        
            if(shieldAnimacion == false) {
                _shieldAnimacion = 0;
            }
         


    }

 

    public void SaveScales()
    {
        PlayerPrefs.SetFloat("soundsScale", _soundsScale);
        PlayerPrefs.SetFloat("musicScale", _musicScale);
        PlayerPrefs.SetFloat("sfxScale", _sfxScale);
        PlayerPrefs.SetInt("shieldAnimacion", _shieldAnimacion);
    }

    /// <summary>
    /// Resets all three volumes to 0.75 through the Change methods so AudioManager updates too,
    /// then syncs the sliders and turns the shield animation on. SaveScales must still be called to
    /// keep these values.
    /// </summary>
    public void ChangeScalesToDefault()
    {
        ChangeSoundScale(0.75f);
        ChangeMusicScale(0.75f);
        ChangeSfxScale(0.75f);

      

        musicSlider.value = _musicScale;
        soundsSlider.value = _soundsScale;
        sfxSlider.value = _sfxScale;

         

        shieldAnimacion = true;
        _shieldAnimacion = 1;

        shieldAni.isOn = shieldAnimacion;


    }
}

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EmptyScene
{
    private Slider music, sfx;

    private Setting OpenSettings()
    {
        var setting = Add<Setting>("Setting");
        music = Add<Slider>("Music");
        sfx = Add<Slider>("Sfx");
        // Both sliders start at 0.5, so any other expected value, 0 included, shows that Setting
        // replaced it rather than leaving it.
        music.value = sfx.value = 0.5f;
        Inspector(setting, "music", music);
        Inspector(setting, "sfx", sfx);
        Host.Frame(0.02f);
        return setting;
    }

    [Fact]
    public void SettingShowsSavedVolumesAndSavesMovedSliders()
    {
        PlayerPrefs.SetFloat("VolumeLevel", 0.3f);
        PlayerPrefs.SetFloat("Sfx", 0.6f);
        var setting = OpenSettings();
        Assert.Equal(0.3f, music.value);
        Assert.Equal(0.6f, sfx.value);
        music.value = 0.8f;
        // musicHandler is expected to copy the music slider into both AudioListener.volume and the
        // VolumeLevel pref.
        setting.musicHandler();
        Assert.Equal(0.8f, AudioListener.volume);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("VolumeLevel"));
        sfx.value = 0.4f;
        setting.sfxHandler();
        // sfxHandler is expected to set the same global listener volume as well as the Sfx pref.
        Assert.Equal(0.4f, AudioListener.volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Sfx"));
    }

    [Fact]
    public void SettingOnAFirstRunShowsZero()
    {
        OpenSettings();
        // No prefs were saved, and PlayerPrefs reads 0 for an unsaved key, so both sliders drop
        // from 0.5 to 0.
        Assert.Equal(0f, music.value);
        Assert.Equal(0f, sfx.value);
    }

    [Fact]
    public void MuteTogglesThePauseWhileSoundIsOn()
    {
        // AudioListener is static and Host.Reset leaves it alone, so each test sets pause before
        // relying on it.
        AudioListener.pause = false;
        var control = Add<soundControll>("Sound");
        control.muteSound();
        Assert.True(AudioListener.pause);
        control.muteSound();
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void MuteIsBlockedBySoundOnOffAndSoundOnlyResumes()
    {
        AudioListener.pause = false;
        var control = Add<soundControll>("Sound");
        // With soundOnOff at 1, muting is expected to do nothing; at 0, sound_ only clears the
        // pause, whether or not it was set.
        PlayerPrefs.SetInt("soundOnOff", 1);
        control.muteSound();
        Assert.False(AudioListener.pause);
        PlayerPrefs.SetInt("soundOnOff", 0);
        control.sound_();
        Assert.False(AudioListener.pause);
        AudioListener.pause = true;
        control.sound_();
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void RandomAdShowsOneOfTheListAndPicksAgainWhenNotLoaded()
    {
        var ad = Add<RandomAd>("RandomAd");
        // The Image is added after RandomAd, so only the frame that follows, running Start then
        // Update, can fill it.
        var image = ad.gameObject.AddComponent<Image>();
        ad.AdList = new[] { new Sprite(), new Sprite(), new Sprite() };
        Host.Frame(0.02f);
        Assert.True(RandomAd.AdLoaded);
        Assert.Same(ad.AdList[RandomAd.AdNumber], image.overrideSprite);
        image.overrideSprite = null;
        RandomAd.AdLoaded = false;
        Host.Frame(0.02f);
        Assert.Same(ad.AdList[RandomAd.AdNumber], image.overrideSprite);
    }

    [Fact]
    public void SpeedPosterTakesTheChosenMaterial()
    {
        var change = Add<SpeedTrackChange>("SpeedTrack");
        var poster = Add<Renderer>("Poster");
        var materials = new[] { new Material(), new Material() };
        Inspector(change, "speedMaterial", materials);
        Inspector(change, "poster", poster.gameObject);
        change.cgangeMat(1);
        Assert.Same(materials[1], poster.material);
    }

    [Fact]
    public void AudioManagerAddsHornAndButtonSources()
    {
        var manager = Add<audioManager>("AudioManager");
        manager.hornSound = new AudioClip();
        manager.buttonSound = new AudioClip();
        manager.addSoundToScene();
        // GetComponent returns the first AudioSource on the object, so the horn source must be the
        // first one added and the button source a second, separate one.
        Assert.Same(manager.hornSoundSource, manager.GetComponent<AudioSource>());
        Assert.NotSame(manager.hornSoundSource, manager.buttonSoundSource);
        Assert.Same(manager.hornSound, manager.hornSoundSource.clip);
        Assert.Same(manager.buttonSound, manager.buttonSoundSource.clip);
        Assert.Equal(AudioRolloffMode.Custom, manager.hornSoundSource.rolloffMode);
        Assert.Equal(AudioRolloffMode.Custom, manager.buttonSoundSource.rolloffMode);
    }
}

public class StoreTests : EmptyScene
{
    private Store store;
    private Text coins;
    private readonly Slider[] levels = new Slider[3];
    private readonly Image[] buttons = new Image[3];
    private readonly Text[] prices = new Text[3];

    // The store screen for car 2, whose slot 2 holds item 1 at level 3.
    private void OpenStore(int savedCoins)
    {
        PlayerPrefs.SetInt("Coin", savedCoins);
        PlayerPrefs.SetInt("2_shope_2_1", 3);
        CarSelection.carNumber = 2;
        store = Add<Store>("Store");
        coins = Add<Text>("TotalCoin");
        var shopButtons = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            // Each slot's slider runs from 1 to 5, so a level set to 0, as an unsaved key reads,
            // would show as 1.
            levels[i] = Add<Slider>("Level");
            levels[i].minValue = 1;
            levels[i].maxValue = 5;
            shopButtons[i] = Add<Button>("shope_" + (i + 1));
            buttons[i] = shopButtons[i].gameObject.AddComponent<Image>();
            prices[i] = Add<Text>("Price");
        }
        Inspector(store, "currentItemLevel", levels);
        Inspector(store, "shopButton", shopButtons);
        Inspector(store, "TotalCoin", coins);
        Inspector(store, "updatePrice", prices);
        Host.Frame(0.02f);
        store.getData();
    }

    /// <summary>
    /// A click is delivered as event data whose selected object carries only a name; null stands
    /// for a click with nothing selected.
    /// </summary>
    private void Click(string name) => store.Mall(new BaseEventData { selectedObject = name == null ? null : new GameObject(name) });

    [Fact]
    public void StoreShowsLevelsSelectsASlotAndBuysTheNextLevel()
    {
        OpenStore(10000);
        Assert.Equal("10000", coins.text);
        Assert.Equal(3f, levels[1].value);
        // The expected prices fit 1000 + 2000 × level: 3000 at level 1, 7000 at 3 and 9000 at 4.
        Assert.Equal("7000", prices[1].text);
        Assert.Equal(1f, levels[0].value);
        Assert.Equal("3000", prices[0].text);
        Click("shope_2");
        Assert.Equal(new[] { 0.5f, 1f, 0.5f }, System.Array.ConvertAll(buttons, button => button.color.a));
        // Buying spends the 7000 price, 10000 - 7000 = 3000, which is both saved and shown, and
        // slot 2 goes from level 3 to 4 in both slider and pref.
        Click("buy_1");
        Assert.Equal("3000", coins.text);
        Assert.Equal(3000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(4f, levels[1].value);
        Assert.Equal(4, PlayerPrefs.GetInt("2_shope_2_1"));
        Assert.Equal("9000", prices[1].text);
    }

    [Fact]
    public void StoreRefusesShortCoinsSelectsItemsAndIgnoresNoSelection()
    {
        OpenStore(5000);
        Click("shope_2");
        Click("buy_1");
        Assert.Equal("5000", coins.text);
        Assert.Equal(3f, levels[1].value);
        Assert.Equal(3, PlayerPrefs.GetInt("2_shope_2_1"));
        PlayerPrefs.SetInt("2_shope_2_2", 2);
        Click("shopeItem_2");
        Assert.Equal(2f, levels[1].value);
        Click(null);
        Assert.Equal(2f, levels[1].value);
        Assert.Equal("5000", coins.text);
    }

    [Fact]
    public void StoreRefusesAnUpgradeAtTheTopLevel()
    {
        // Slot 1 item 1 is at level 5, the slider's top. The 20000 coins cover the 11000 that 1000
        // + 2000 × 5 would give, so the refusal must come from the level, not the coins.
        PlayerPrefs.SetInt("2_shope_1_1", 5);
        OpenStore(20000);
        Click("shope_1");
        Click("buy_1");
        Assert.Equal(20000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("20000", coins.text);
        Assert.Equal(5, PlayerPrefs.GetInt("2_shope_1_1"));
    }
}

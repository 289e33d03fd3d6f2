using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//скрипт для загрузки следующей сцены, так как через Canvas, что солнительно быстрее, сделать не получается
public class loading : MonoBehaviour {
    //используем конкретно эти переменные, так как можем их менять подбирая каждый раз их по нужде
    [SerializeField]
    private int scene;
    //ещё один canvas, на этот раз покрывающий всю страницу с надписью заргузка
    [SerializeField]
    private Image loadingScreen;
    [SerializeField]
    private GameObject[] buttons;
    //call this function for load next scene in code
    public void Load() {
        //сразу сохраним все данные, которые игрок мог получить до перезагрузки сцены и не захотел сохранить
        new SafePlayerPrefs("siw", true, new string[] { "bs", "c", "cur", "line" });
        //чтобы пользователь таким образом перезаписать сцену не мог, мы отменяем все компоненты взаимодействия
        for (int i=0;i<buttons.Length;i++){
            // Every button is hidden first so a second press cannot start another load while this
            // one runs.
            buttons[i].SetActive(false);
        }
        //отменяем компонент который был включен, за его счёт всё и работает
        GetComponent<Image>().enabled=false;
        //тут мы включаем ещё один canvas, покрывающий полностью страницу, для того чтобы пользователь
        //думал что он выполнит нажатие кнопки домой, тогда как всё это время происходит его загрузка
        Color tmp = loadingScreen.color;
        // The overlay starts transparent; only alpha is raised so its colour stays as set in the
        // editor.
        tmp.a = 1f;
        loadingScreen.color = tmp;
        // начинаем загружать следующую сцену
        if (scene == 1)
        {
            // Scene 1 drops the music object, scene 0 hides the banner; any other index does
            // neither.
            Destroy(GameObject.FindGameObjectWithTag("Music"));
        }
        else if(scene==0) {
            admaster.HideBanner();
        }

        // The coroutine runs on this object, so it must stay active until the load finishes.
        StartCoroutine(LoadNewScene());
    }
    IEnumerator LoadNewScene() {
        // эта строчка нужна, чтобы Unity успел отрисовать надпись "Loading..." до того, как сцена будет загружена
        yield return new WaitForSeconds(1);
        //будет возвращать определённую сцену с номером scene
        AsyncOperation async = Application.LoadLevelAsync(scene);
        //пока не закончится загрузка ничего не будет происходить
        while (!async.isDone) yield return null;
    }
}

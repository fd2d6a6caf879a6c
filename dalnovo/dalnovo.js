// Opens the dialog that dalnovo.dialog's Show methods register. Each argument is '$'-separated:
// dialogPara: title $ content $ height $ width $ parent read-only (1/0) $ type (1: text, 0: page URL)
// urlPara:    css $ frame html $ button background $ dialog background $ wait image $
// btnPara:    True/False (show OK) $ hidden OK button's id $ hidden close button's id
function showdialog(dialogPara, urlPara, btnPara) {
    var d = dialogPara.split('$'), u = urlPara.split('$'), b = btnPara.split('$');
    var css = document.createElement('link');
    css.rel = 'stylesheet';
    css.href = u[0];
    document.getElementsByTagName('head')[0].appendChild(css);

    var xhr = new XMLHttpRequest();
    xhr.open('GET', u[1]);
    xhr.onload = function () {
        if (d[4] == '1') {
            // Covers the page so nothing under the dialog can be used while it is open.
            var mask = document.createElement('div');
            mask.className = 'dalnovo-mask';
            document.body.appendChild(mask);
        }
        var box = document.createElement('div');
        box.className = 'dalnovo';
        box.innerHTML = xhr.responseText;
        box.style.height = d[2] + 'px';
        box.style.width = d[3] + 'px';
        box.style.marginTop = -d[2] / 2 + 'px';
        box.style.marginLeft = -d[3] / 2 + 'px';
        box.style.backgroundImage = 'url(' + u[3] + ')';
        box.querySelector('.dalnovo-title').textContent = d[0];

        var body = box.querySelector('.dalnovo-body');
        if (d[5] == '1') {
            body.textContent = d[1];
        } else {
            var wait = document.createElement('img');
            wait.src = u[4];
            var frame = document.createElement('iframe');
            frame.style.display = 'none';
            frame.onload = function () {
                body.removeChild(wait);
                frame.style.display = '';
            };
            frame.src = d[1];
            body.appendChild(wait);
            body.appendChild(frame);
        }

        // OK and Close click the control's hidden buttons, so the form posts back and the
        // server raises OnWindowConfirm or OnWindowClose.
        var ok = box.querySelector('.dalnovo-ok'), close = box.querySelector('.dalnovo-close');
        ok.style.display = b[0] == 'True' ? '' : 'none';
        ok.onclick = function () { document.getElementById(b[1]).click(); };
        close.onclick = function () { document.getElementById(b[2]).click(); };
        ok.style.backgroundImage = close.style.backgroundImage = 'url(' + u[2] + ')';
        document.body.appendChild(box);
    };
    xhr.send();
}

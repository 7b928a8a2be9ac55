// The page functions the components call through IJSRuntime.
function setLocalStorage(key, value) {
    localStorage.setItem(key, value);
}

function getLocalStorage(key) {
    return localStorage.getItem(key);
}

function clearStorage() {
    localStorage.clear();
}

function getPageWidth() {
    return Math.round(document.documentElement.clientWidth || window.innerWidth);
}

function historyBack() {
    history.back();
}

function scrollToBottom(id) {
    var element = document.getElementById(id);
    if (element) {
        element.scrollTop = element.scrollHeight;
    }
}

// Prompt templates of the chat page: groups, each with its prompts.
function SmallTemplate() {
    return [
        { name: "写作", list: ["帮我写一封请假邮件，语气礼貌简洁", "把下面这段话改写得更生动：", "为一家咖啡店写三条宣传标语"] },
        { name: "学习", list: ["用通俗的话解释什么是机器学习", "给我出五道初中数学练习题", "总结一下这段文字的要点："] },
        { name: "生活", list: ["推荐一份适合上班族的一周食谱", "周末去郊外露营需要准备什么", "如何养好一盆绿萝"] }
    ];
}

// Stand-in for the HTML5 audio player script: AP lists each entry's title with an <audio> of its file.
var iconImage = '';
var AP = {
  update: function(list) {
    list.forEach(function(it) {
      var li = document.createElement('li'), au = document.createElement('audio');
      li.textContent = decodeURIComponent(it.title) + ' ';
      au.controls = true;
      au.src = it.file;
      li.appendChild(au);
      document.getElementById('playlist').appendChild(li);
    });
  },
  delall: function() {
    document.getElementById('playlist').innerHTML = '';
  }
};
var def = {
  playList: [
  ]
};
AP.update(def.playList);
document.getElementById('newlist').addEventListener('click', function(e) {
e.preventDefault();
AP.delall();
AP.update([
]);
})
// TEST: update playlist

function load_end() print('tree loaded') end
function on_show() print('tree shown') end
function on_hide() print('tree hidden') end

function onclick() print('onclick', self.name) end
function longclick() print('longclick', self.name) end
function drag(state) print('drag', state) end

// Fills a select with rows from a JSON list, then selects the given value.
function fillSelect(url, select, valueField, textField, selected) {
    return $.getJSON(url, function (rows) {
        $.each(rows, function (i, row) {
            $('<option>').val(row[valueField]).text(row[textField]).appendTo(select);
        });
        if (selected !== undefined) {
            $(select).val(selected);
        }
    });
}

// Shows the outcome of an API call in an element: its text, or its status on failure.
function showFailure(target) {
    return function (xhr) {
        $(target).text('Failed: ' + (xhr.responseText || xhr.status));
    };
}

function postJson(url, data) {
    return $.ajax({ url: url, type: 'POST', contentType: 'application/json', data: JSON.stringify(data) });
}

// Looks up an item code and fills the row's item id, description, unit and quantity on hand.
function lookUpItem(row) {
    var code = $(row).find('.item-code').val();
    return $.getJSON('/api/ItemApi/GetItemGeneralDetails', { itemCode: code })
        .done(function (item) {
            $(row).find('.item-id').val(item.itemId);
            $(row).find('.item-info').text(item.itemDecsiption + ' (' + item.units + ', on hand ' + item.quantity + ')');
        })
        .fail(function () {
            $(row).find('.item-id').val('');
            $(row).find('.item-info').text('Unknown item code');
        });
}
